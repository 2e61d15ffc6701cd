/*
 * Scrolls its object left by 0.005 units each frame and snaps it back to its starting x once x
 * reaches -9.33, so the motion loops.
 */
using UnityEngine;

public class ClassOblMenu : MonoBehaviour {
	
	float startPosX;
	Transform trans;
	
	void Start () {
		trans = GetComponent<Transform>();
		startPosX = trans.position.x;
	}
	
	void Update () {
		transform.position = new Vector3(trans.position.x - 0.005f, trans.position.y, trans.position.z);
		if (trans.position.x <= -9.33f) {
			trans.position = new Vector3(startPosX, trans.position.y, trans.position.z);
		}
	}
}
