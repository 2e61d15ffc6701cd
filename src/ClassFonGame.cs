using UnityEngine;

/// <summary>
/// Only logs mouse presses.
/// </summary>
public class ClassFonGame : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	
	// Update is called once per frame
	void Update () {
	}

	public void OnMouseDown () {
		Debug.Log("ClassFonGame OnMouseDown");
	}
}
