/*
 * The credits menu click fades through black into the Menu scene.
 */
using UnityEngine;

public class ClassCreditsCanvasMenu : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}

	public void onClickMenu() {
		AutoFade.LoadLevel("Menu", 0.3f, 0.3f,Color.black, true, true);
	}
}
