using UnityEngine;

public class ClassVarezhkiL : ClassPartEgg {

	// Use this for initialization
	override public void Start() {
		// Must be set before base.Start so the base sees the frame set.
		nameAnim = "varezhkaFramesL";
		base.Start();
	}

}
