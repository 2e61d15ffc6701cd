/*
 * Joins this object to a body the first time that body, carrying a Rigidbody2D, stays in its
 * trigger. It uses the attached HingeJoint2D, pinned at this object's centre, and makes the body
 * dynamic. It then turns the trigger into a solid collider; isJointExists makes later contacts do
 * nothing.
 */
using UnityEngine;



public class ClassRevolute : ClassBaseGameObject
{
	private bool isJointExists = false;
	
	
	// Use this for initialization
	public override void Start()
	{
		base.Start();
	}
	
	void OnTriggerStay2D(Collider2D other)
	{
		Rigidbody2D o = other.gameObject.GetComponent<Rigidbody2D>();
		if (o != null)
		{
			if (!isJointExists)
			{

				HingeJoint2D j = GetComponent<HingeJoint2D>();
				j.autoConfigureConnectedAnchor = false;  
				j.connectedBody = o;
				j.anchor = new Vector2(0,0);
				// connectedAnchor is in the other body's local space, so this object's world
				// position is converted into it.
				Vector2 anch = other.gameObject.transform.InverseTransformPoint (transform.position);
				j.connectedAnchor = anch;
				
				o.isKinematic = false;
				
				isJointExists = true;
				
				GetComponent<CircleCollider2D>().isTrigger = false;
			}
		}
	}			
}
