/*
 * Egg part driven by the glaza animation that folds requested frames 6 to 30 onto 1 to 5 before
 * the base class shows them.
 */
using UnityEngine;

public class ClassEggGlaza: ClassPartEgg {

	static int Ii = 1;

	// Use this for initialization
	public override void Start () {
		nameAnim = "glaza";
		base.Start ();
	}

	/// <summary>
	/// Each value from 6 to 30 maps to ((n-1) mod 5)+1, so 13 becomes 3 and 30 becomes 5; other
	/// values pass through unchanged.
	/// </summary>
	public override void gotoAndStopNumFrame (int numFrame) {
		if(numFrame==6 || numFrame==11 || numFrame==16 || numFrame==21 || numFrame==26) {
			numFrame = 1;
		}
		if(numFrame==7 || numFrame==12 || numFrame==17 || numFrame==22 || numFrame==27) {
			numFrame = 2;
		}
		if(numFrame==8 || numFrame==13 || numFrame==18 || numFrame==23 || numFrame==28) {
			numFrame = 3;
		}
		if(numFrame==9 || numFrame==14 || numFrame==19 || numFrame==24 || numFrame==29) {
			numFrame = 4;
		}
		if(numFrame==10 || numFrame==15 || numFrame==20 || numFrame==25 || numFrame==30) {
			numFrame = 5;
		}
		base.gotoAndStopNumFrame(numFrame);
	}
}
