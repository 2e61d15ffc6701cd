using UnityEngine;

/// <summary>
/// Each call loads a scene with 0.3 s fades to and from black; the scene names must be in the
/// build.
/// </summary>
public class ClassTestMenu : MonoBehaviour {

	// Use this for initialization
	void Start() {
	}

	public void testMenu() {
		AutoFade.LoadLevel("Menu", .3f, .3f, Color.black, true, true);
	}
	public void testSelector() {
		AutoFade.LoadLevel("Selector", .3f, .3f, Color.black, true, true);
	}
	public void testGame() {
		AutoFade.LoadLevel("Level_1-s", .3f, .3f, Color.black, true, true);
	}
	// Update is called once per frame
	void Update() {

	}
}
