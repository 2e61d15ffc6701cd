/*
 * Wakes the assigned Rigidbody2D whenever something collides with this object, and logs the other
 * object.
 */
using UnityEngine;

public class ClassWakeUpFromBee : MonoBehaviour {

	public Rigidbody2D body;

	// Use this for initialization
	void Start () {
		
	}

	public virtual void OnCollisionEnter2D(Collision2D collision) {
		print("ClassWakeUpFromBee " + collision.gameObject);
		body.WakeUp();
	}
}
