/*
 * A warning animation that stays inactive until played and plays its sound only when activated
 * from the inactive state. Each frame it follows lookObj 1.5 units above it, and it destroys
 * itself once lookObj is gone.
 */
using UnityEngine;

public class ClassZapret : ClassBaseAnimation {
	ClassSound soundFail;
	public GameObject lookObj;

	// Use this for initialization
	public override void Start() {
		base.Start();
		stopAnimate();
		soundFail = ClassSound.GetSoundByName("Sounds/Level/objects/jump2");
	}

	public override void playAnimate() {
		if (!gameObject.activeSelf) {
			gameObject.SetActive(true);
			soundFail.play(.5f, false, false);
			base.playAnimate();
		}
	}

	public override void stopAnimate() {
		base.stopAnimate();
		gameObject.SetActive(false);
	}

	void Update() {
		if (lookObj != null) {
			Vector2 mm = lookObj.transform.position;
			mm.y += 1.5f;
			transform.position = mm;
		} else {
			Destroy(gameObject);
		}
	}
}
