/*
 * Short-lived blast trigger that widens its circle collider by kRadius and resets the level's lose
 * timer. It pushes overlapping static objects during a fixed window of physics steps counted in
 * FixedUpdate. onMiddle messages the parent, and onEnd destroys the blast.
 */
using UnityEngine;

public class ClassBlow : MonoBehaviour {

	public GameObject parentObj;
	public float kForce = 1f;
	public float kRadius = 1f;
	int timeLiveTrigger;
	bool isMiddle;
	CircleCollider2D cC;

	public AudioClip soundBlow;
	private AudioSource audioSours;

	void Start () {
		cC = GetComponent<CircleCollider2D>();
		cC.radius *= kRadius;

		ClassLevelController.LevelController.resetTimeWaitLose();
	}

	public void onMiddle() {
		if (parentObj != null) {
			isMiddle = true;

			parentObj.SendMessage("OnMiddleAnimation");
		}
	}

	void FixedUpdate () {
		timeLiveTrigger++;
	}

	public void onEnd() {
		DestroyObject(gameObject);
	}

	void OnTriggerStay2D(Collider2D other) { inTrigger(other);}

	void inTrigger(Collider2D other) {
		ClassStaticObjects cSt = other.gameObject.GetComponent<ClassStaticObjects>();
		if(cSt!=null && cSt.gameObject!=parentObj) {
			// The joint is removed only on step 8 exactly, so an object that first overlaps later
			// keeps it; steps 9 to 11 apply the push up to three times.
			if (timeLiveTrigger == 8) {
				FixedJoint2D fj = cSt.GetComponent<FixedJoint2D>();
				if (fj != null) {
					DestroyObject(fj);
				}
			}
			if (timeLiveTrigger > 8 && timeLiveTrigger < 12) {
				cSt.onBlow(transform.position, kForce);
			}
		}
	}
}
