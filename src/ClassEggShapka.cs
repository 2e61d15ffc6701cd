/*
 * Hat part of the egg whose frame can be swapped after the base picks one, unless the parent is a
 * ClassPiggy2.
 */
using UnityEngine;

public class ClassEggShapka : ClassPartEgg {

	public Sprite shapkaRed;

	static int Ii = 0;

	public override void Start () {
		nameAnim = "hatFrames";
		base.Start ();
		isHideHatIfDefoultWardrobe = piggyParent is ClassPiggy2;
	}

	public override void setNeedFrame () {
		base.setNeedFrame ();
		if (!isHideHatIfDefoultWardrobe) {
			// Ii is shared by every hat, so on every second such call, frame 1 is replaced by the
			// animation's last whole frame.
			if((++Ii)%2==0 && realFrame==1) {
				int lastFrame = (Mathf.FloorToInt(getAnimLengh(nameAnim)));
				gotoAndStopNumFrame(lastFrame);
			}
		}
	}

	public static void clearStatic() {
		Ii = 0;
	}
}
