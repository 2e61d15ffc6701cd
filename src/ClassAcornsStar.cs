/*
 * Spins the object 1.5 degrees around z on every Update, after the base update.
 */
using UnityEngine;

public class ClassAcornsStar : ClassBaseGameObject
{
	public override void Update () {
		base.Update();
		transform.Rotate(0, 0, 1.5f);
	}
}
