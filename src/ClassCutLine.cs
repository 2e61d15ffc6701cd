using UnityEngine;

/// <summary>
/// The trail of a swipe that cuts ropes. Its ClassLine child shrinks and then calls lineSmall.
/// </summary>
public class ClassCutLine : MonoBehaviour {

	/// <summary>
	/// Stretches the trail along x from "from" to "to"; the line is one unit long at scale 1.
	/// </summary>
	public void init(Vector2 from, Vector2 to){
		transform.position = new Vector3(from.x, from.y, transform.position.z);
		transform.rotation = ClassMath.GetRotationToPoint(from, to);
		transform.localScale = new Vector3(Vector2.Distance(from, to), transform.localScale.y, transform.localScale.z);
	}

	public void lineSmall(){
		Destroy(gameObject);
	}
}
