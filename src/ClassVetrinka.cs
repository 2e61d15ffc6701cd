/*
 * Moves sideways under a ClassFan each frame by speed times the fan's cours, with speed drawn
 * between 0.2 and 0.3. It stops living once it passes the fan's xVetrinkaDestroy in its direction
 * of travel or when it has no fan, and it fades out once after the fan stops.
 */
using UnityEngine;

public class ClassVetrinka : ClassBaseGameObject {

	float speed;
	[HideInInspector]
	public ClassFan fan;
	bool isStartAlpha0;

	public override void Start() {
		base.Start();
		speed = Random.Range(0.2f, 0.3f);
	}

	public override void Update() {
		base.Update();
		if (isPause) {
			return;
        }
		if (fan == null) {
			isLive = false;
			return;
		}

		if (!fan.isStart && !isStartAlpha0) {
			isStartAlpha0 = true;
			startAlphaTo0(true, 0.06f);
			return;
        }

		transform.localPosition = new Vector2(transform.localPosition.x - speed * fan.cours, transform.localPosition.y);
		testOutScreen();
	}

	public override bool testOutScreen() {
		// A positive cours moves the object toward smaller x, so the limit is checked from above;
		// otherwise it is checked from below.
		if (fan.cours > 0) {
			if (transform.localPosition.x <= fan.xVetrinkaDestroy) {
				isLive = false;
			}
        } else {
			if (transform.localPosition.x >= fan.xVetrinkaDestroy) {
				isLive = false;
			}
		}

		return !isLive;
	}

	public override void destroy() {
		base.destroy();
	}

}
