/*
 * Trigger area that cracks an entering object that has ClassDestroyObjects and divides its
 * impactToDestroy by kToDestroy. It reacts to any such object, or only to objectCrack when that is
 * set.
 */
using UnityEngine;

public class ClassAreaCrack : ClassBaseGameObject
{
	public GameObject objectCrack;
	public float kToDestroy = 1f;
	bool isForAll = true;
	
	public override void Start () {
		base.Start();
		
		//если ссылка на объект установленна - устанавливаем реакцию на нее
		if( objectCrack != null ) {
			isForAll = false;
		}
	}

	void OnTriggerEnter2D(Collider2D other) {
		
		//если для всех - ставим
		if( isForAll ) {
			setCrack(other);
		}
		else{
			if( other.gameObject == objectCrack ) {
				setCrack(other);
			}
		}
	}
	
	void setCrack(Collider2D other) {
		if( other.gameObject.GetComponent<ClassDestroyObjects>() != null ) {
			other.gameObject.GetComponent<ClassDestroyObjects>().setCrackFromCollision(null, 0f);
			other.gameObject.GetComponent<ClassDestroyObjects>().impactToDestroy /= kToDestroy;
			
			// Only an object carrying ClassDestroyObjects clears isLive; other colliders leave the
			// area unchanged.
			isLive = false;
		}
	}
}
