/*
 * Jump platform animation that passes play and stop straight to ClassBaseAnimation.
 */
using UnityEngine;

public class ClassAnimJumpPlatform : ClassBaseAnimation
{
	public override void playAnimate () {
		base.playAnimate ();
	}
	
	public override void stopAnimate () {
		base.stopAnimate ();
	}
}
