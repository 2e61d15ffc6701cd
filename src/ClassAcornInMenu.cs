/*
 * Holds a menu acorn at its spawn position for 19 physics steps, then restores that position and
 * hands it to physics. It never counts as off screen.
 */
using UnityEngine;
using System.Collections;

public class ClassAcornInMenu : ClassDynamicObjects
{	
	Vector2 startPos;

	public override void Start () {
		base.Start();

		startPos = transform.localPosition;
		StartCoroutine( waitPos() );
	}

	IEnumerator waitPos() {
		for(int n = 1; n < 20; n ++) {
			yield return new WaitForFixedUpdate();			
		}
	
		transform.localPosition = startPos;
		body.isKinematic = false;
	}
	

	public override bool testOutScreen ()
	{
		return false;
	}
}
