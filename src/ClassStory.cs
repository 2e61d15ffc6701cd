/*
 * A story scene controller that starts its music half a second after start. On the first mouse
 * press, it waits nine physics steps and then builds the finish, unless the next button was
 * pressed in the meantime.
 */
using UnityEngine;
using System.Collections;

public class ClassStory : MonoBehaviour {

	public AudioClip soundMus;

	public static bool IsFinish = false;

	// Use this for initialization
	void Start() {
		Invoke("waitStart", 0.5f);
	}

	// Update is called once per frame
	void Update() {
		if (!IsFinish) {
			if (Input.GetMouseButton(0)) {
				IsFinish = true;
				StartCoroutine(waitABit());
			}
		}
	}

	IEnumerator waitABit() {
		for (int i = 1; i < 10; i++) {
			yield return new WaitForFixedUpdate();
		}
		if (!ClassButStoryNext.IsBtnPress) {
			print("ClassStory 1");
			print("ClassStory 2");
			ClassBasePartStory.CreateFinish();
			print("ClassStory 3");
		}
	}

	void waitStart() {
		ClassMusic.PlayMusic(soundMus, 1f, false);
	}

	void OnDestroy() {
		// The flag is static, so without this reset a later story would start with it set and
		// ignore presses.
		IsFinish = false;
	}
}
