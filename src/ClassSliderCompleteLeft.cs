/*
 * A level-complete slider that enters from the left edge. Its timer starts at −10, so its frame-2
 * and frame-30 steps come 12 Updates later than on the right slider. On even level numbers it
 * shows butPancho, and on odd ones butDws.
 */
using UnityEngine;

public class ClassSliderCompleteLeft : ClassSliderCompleteRight
{

	public UnityEngine.UI.Button butPancho;
	public UnityEngine.UI.Button butDws;

	override public void Start ()
	{
		base.Start ();
		timerStart = -10;
	}

	override public void waitABit ()
	{
		base.waitABit ();
		var isPancho = ((ClassLevelController.NumLevel % 2) == 0);
		butPancho.gameObject.SetActive (isPancho);
		butDws.gameObject.SetActive (!isPancho);
	}
	override public Vector3 getPointOutOfScreen()
	{
		// The off-screen x is minus the slider's width, where the width in UI units is divided by
		// 100.
		float sizeSlider = gameObject.GetComponent<RectTransform>().rect.size.x/100f;

		var negativePos = -sizeSlider;

		return new Vector3(negativePos, gameObject.transform.position.y, gameObject.transform.position.z);
	}
}
