/*
 * Static obstacle whose off-screen removal override does nothing.
 */
using UnityEngine;

public class ClassRock : ClassStaticObjects {
	public override void Start () {
		base.Start();
	}

	public override void removeFirstIfOutOfScreen (){

	}
}
