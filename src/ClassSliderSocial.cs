/*
 * Menu slider that adds nothing to ClassBaseMenuSlider; Start only calls the base.
 */
using UnityEngine;

public class ClassSliderSocial : ClassBaseMenuSlider
{
	public override void Start ()
	{
		base.Start ();
	}



}
