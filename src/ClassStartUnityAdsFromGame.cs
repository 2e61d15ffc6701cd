using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// No behaviour; Start is empty.
/// </summary>
public class ClassStartUnityAdsFromGame : MonoBehaviour {

	// Use this for initialization
	void Start() {
	}

}
