/*
 * Trigger that cracks entering objects that have ClassDestroyObjects and multiplies their
 * impactToDestroy by kToDestroy.
 */
using UnityEngine;

public class ClassAreaCrackComponent : MonoBehaviour
{
	public GameObject objectCrack1;
	public GameObject objectCrack2;
	public GameObject objectCrack3;
	public float kToDestroy = 1f;
	
	void OnTriggerEnter2D(Collider2D other) {
		
		// With objectCrack1 unset, any entering object qualifies; otherwise only the assigned
		// objects do, and each new entry cracks again.
		if( objectCrack1 == null || 
		    other.gameObject == objectCrack1 || 
		    other.gameObject == objectCrack2 ||
		    other.gameObject == objectCrack3 )
		{
			if( other.gameObject.GetComponent<ClassDestroyObjects>() != null ) {
				other.gameObject.GetComponent<ClassDestroyObjects>().setCrackFromCollision(null, 0f);
				other.gameObject.GetComponent<ClassDestroyObjects>().impactToDestroy *= kToDestroy;
			}
		}
	}
}
