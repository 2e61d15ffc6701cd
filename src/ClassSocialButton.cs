/*
 * A button subclass whose start only defers to ClassBaseButton.
 */
using UnityEngine;

public class ClassSocialButton : ClassBaseButton {

	public override void Start() {
		base.Start();
	}
}
