/*
 * Background marker that removes its own game object once the background has been built and does
 * nothing before.
 */
using UnityEngine;

public class ClassBackgroundType : ClassMyObject
{
	public override void actionBeforCreateBackground() {}
	
	public override void actionAfterCreateBackground() {
		Destroy(gameObject);
	}
}
