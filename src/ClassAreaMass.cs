/*
 * While a collider tagged tagObjectTrigger stays in the trigger, multiplies this collider's
 * density by k_ToDetsity. Once no such contact is seen, it restores the saved density.
 */
using UnityEngine;

public class ClassAreaMass : MonoBehaviour
{
	public string tagObjectTrigger;
	bool isInTrigger;
	bool isChangeMass;

	float oldDensity;
	public float k_ToDetsity = 1f;
	bool isReturnMass = true;

	void FixedUpdate () {
		if( isInTrigger ) {
			if( !isChangeMass ) {
				oldDensity = GetComponent<Collider2D>().density;
				GetComponent<Collider2D>().density *= k_ToDetsity;
				isChangeMass = true;
				isReturnMass = false;
				print("изменяем массу");
			}
		}
		else {
			if( !isReturnMass ) {
				GetComponent<Collider2D>().density = oldDensity;
				isReturnMass = true;
				isChangeMass = false;
				print("возвращаем массу");
			}
		}
		// The flag is cleared every physics step and set again by OnTriggerStay2D, so any step
		// without a matching stay call counts as leaving.
		isInTrigger = false;
	}
	
	void OnTriggerStay2D(Collider2D other) {
		if( other.gameObject.tag == tagObjectTrigger ) {
			isInTrigger = true;
		}
	}

}
