using UnityEngine;

/// <summary>
/// The reach circle around the pressed rope object: while it looks at one, it stands on it and
/// marks the other rope objects inside RadiusDyrka as available for the rope's second end.
/// </summary>
public class ClassDyrka : MonoBehaviour {

	public static float RadiusDyrka = 5f;

	ClassRopeObject ropeObject;

	void Start(){
		if(ropeObject == null){
			gameObject.SetActive(false);
		}
	}

	public void setRopeObjectForLook(ClassRopeObject ropeObject){
		this.ropeObject = ropeObject;
		gameObject.SetActive(true);
		testObjectsInDyrka();
	}

	public void stopLookForObject(){
		ropeObject = null;
		ClassRopeObject.SetAvailableToBeSecondAll(false);
		gameObject.SetActive(false);
	}

	void Update(){
		if(ropeObject != null){
			testObjectsInDyrka();
		}
	}

	void testObjectsInDyrka(){
		transform.position = ropeObject.getPosForDyrka();
		foreach(ClassRopeObject obj in ClassRopeObject.ArrRopeObjects){
			if(obj != ropeObject){
				obj.setAvailableToBeSecond(Vector2.Distance(transform.position, obj.getPosForDyrka()) <= RadiusDyrka);
			}
		}
	}
}
