/*
 * Button handler that loads the Menu scene through AutoFade with a black fade colour.
 */
using UnityEngine;

public class ClassWardRobeCanvasMenu : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}

	public  void onClickMenu ()
	{
		AutoFade.LoadLevel ("Menu", .3f, .3f, Color.black);
	}

}
