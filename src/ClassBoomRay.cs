/*
 * Ray animation that tells its ClassBoom to finish when the animation stops; setMyBoom must be
 * called first.
 */
using UnityEngine;

public class ClassBoomRay : ClassBaseAnimation
{
	[HideInInspector]
	public ClassBoom myBoom;
	
	public override void stopAnimate () {
		base.stopAnimate();
		
		myBoom.boomFinish();
	}
	
	public void setMyBoom(ClassBoom myBoom_) {
		myBoom = myBoom_;
	}
}
