/*
 * Routes the attached Button's click to the level controller's RESET and clears all click
 * listeners on destroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassBtnReset : MonoBehaviour  {
	Button reset;
	// Use this for initialization
	void Start () {
		reset = GetComponent<Button>();
		reset.onClick.AddListener(() => {OnMouseDown();});
	}
	
	void OnMouseDown() {
		ClassLevelController.LevelController.RESET();
		print("ClassBtnReset OnMouseDown");
	}
	
	void OnDestroy(){
		print("ClassBtnReset OnDestroy");
		reset.onClick.RemoveAllListeners ();
	}
}
