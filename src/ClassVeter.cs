using UnityEngine;

public class ClassVeter : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	/// <summary>
	/// Only logs the world-space release and press points.
	/// </summary>
	private void OnMouseUp() {
		Vector3 mm = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		Debug.Log("ClassVeter OnMouseUp " + mm);
	}
	void OnMouseDown() {
		Vector3 mm = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		Debug.Log("ClassVeter OnMouseDown " + mm);
	}
	// Update is called once per frame
	void Update () {
		
	}
}
