/*
 * An egg part that sets its frame animation name before running the base start.
 */
using UnityEngine;

public class ClassVarezhki : ClassPartEgg {

	// Use this for initialization
	override public void Start() {
		nameAnim = "varezhkaFrames";
		base.Start();
	}

	public override void gotoAndStopNumFrame(int numFrame) {
		base.gotoAndStopNumFrame(numFrame);
	}
}
