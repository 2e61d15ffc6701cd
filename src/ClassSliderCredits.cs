/*
 * A menu slider that only passes Start and Update on to ClassBaseMenuSlider.
 */
using UnityEngine;

public class ClassSliderCredits : ClassBaseMenuSlider
{

	override public void Start ()
	{
		base.Start ();
	}
	
	override public void Update ()
	{
		base.Update ();
	}
}
