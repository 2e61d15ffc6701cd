using UnityEngine;
using UnityEngine.UI;

public class ClassShowNumLevel : MonoBehaviour {

	public Text textLevel;
	public Text textLevelBlack;

	// Use this for initialization
	void Start() {
		// Both texts get the same label, e.g. level 7 shows "L-7".
		string tStr = ClassLevelController.NumLevel.ToString();
		textLevel.text = "L-" + tStr;
		textLevelBlack.text = "L-" + tStr;
	}

	// Update is called once per frame
	void Update() {

	}
}
