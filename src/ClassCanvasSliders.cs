using UnityEngine;

/// <summary>
/// Sliders are rendered through the main camera of the scene they open in.
/// </summary>
public class ClassCanvasSliders : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}

	void Awake () {
		GetComponent<Canvas>().worldCamera = Camera.main;
	}
}
