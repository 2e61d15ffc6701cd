/*
 * Holds an icon number and cost for a shop slider icon; its pointer-up handler is empty.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ClassIconButSliderShop : MonoBehaviour, IEventSystemHandler, IPointerUpHandler {

	public int  numIcon;
	public int  realCost;

	public virtual void OnPointerUp (PointerEventData eventData) {
	}

	
	void Start () {
	}
	
	
	void Update () {
	
	}


}
