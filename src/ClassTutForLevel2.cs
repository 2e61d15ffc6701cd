/*
 * A tutorial hint that hides its animation while a rope hangs from one object and shows it again
 * when that rope is cancelled. Entering its trigger activates the next hint, if one is set, and
 * marks this hint as not live; destroy removes both callbacks.
 */
using UnityEngine;

public class ClassTutForLevel2 : ClassBaseGameObject{

	public GameObject objAnim;
	public ClassTutForLevel2 tutNext;

	public override void Start() {
		base.Start();
		NotificationCenter.getI.addCallback(ClassRope.INIT_WITH_ONE_OBJECT, ropeCreatedWithOne);
		NotificationCenter.getI.addCallback(ClassRope.CANCEL_WITH_ONE_OBJECT, cancelRope);
	}

	void ropeCreatedWithOne(object e) {
		objAnim.SetActive(false);
	}

	void cancelRope(object e) {
		objAnim.SetActive(true);
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (tutNext != null) {
			tutNext.gameObject.SetActive(true);
		}
		isLive = false;
	}

	override public void destroy() {
		NotificationCenter.getI.removeCallback(ClassRope.INIT_WITH_ONE_OBJECT, ropeCreatedWithOne);
		NotificationCenter.getI.removeCallback(ClassRope.CANCEL_WITH_ONE_OBJECT, cancelRope);
		base.destroy();
	}
}
