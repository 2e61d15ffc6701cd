using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Only holds two Text references; Start and Update do nothing.
/// </summary>
public class ClassTextLevel : MonoBehaviour
{
	public Text textNumLevel;
	public Text textTimerDisaster;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
