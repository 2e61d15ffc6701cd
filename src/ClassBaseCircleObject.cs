using UnityEngine;

/// <summary>
/// Adds nothing to its base yet.
/// </summary>
public class ClassBaseCircleObject : ClassDestroyObjects {
	// Use this for initialization
	
	public override void Start () {
		base.Start ();
	}
	

}
