using UnityEngine;

public class ClassTeloEgg : ClassPartEgg
{
	// Use this for initialization
	public  override void Start ()
	{
		// Assigned before base.Start, so any use of nameAnim there sees this value.
		nameAnim = "telo";
		base.Start ();
	}
}
