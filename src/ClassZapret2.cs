/*
 * Fades itself out on the first mouse-down event from the level controller and unsubscribes at
 * once, so later clicks do nothing; destroy also removes the callback.
 */
using UnityEngine;

public class ClassZapret2 : ClassBaseGameObject {

	// Use this for initialization
	public override void Start () {
		base.Start();
		NotificationCenter.getI.addCallback(ClassLevelController.EVENT_MOUSE_DOWN, clickWas);
	}

	void clickWas(Object s) {
		NotificationCenter.getI.removeCallback(ClassLevelController.EVENT_MOUSE_DOWN, clickWas);
		startAlphaTo0(true, 0.1f);
	}

	override public void destroy() {
		NotificationCenter.getI.removeCallback(ClassLevelController.EVENT_MOUSE_DOWN, clickWas);
		base.destroy();
	}
}
