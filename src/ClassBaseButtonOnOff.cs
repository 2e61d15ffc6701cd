using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Toggle button: isModeOff is 0 for on and 1 for off, and every click on the interactable button
/// flips it and swaps the sprite.
/// </summary>
public class ClassBaseButtonOnOff : ClassBaseButton {

	public Sprite spriteOff;
	public Sprite spriteOn;
	public int isModeOff; //0 - on, 1 - off

	public override void Start () {
		base.Start();
	}

	public override void OnPointerClick (PointerEventData eventData) {
		base.OnPointerClick(eventData);
		if (but.interactable) {
			changeMode();
		}
	}

	public override void OnSelect (BaseEventData eventData) {
		base.OnSelect(eventData);
	}

	public virtual void changeMode() {
		if(isModeOff == 1) {
			setModeOn();			
		}else {
			setModeOff();
		}
	}

	public virtual void setModeOn() {
		isModeOff = 0;
		// overrideSprite is used, so the Image's own sprite stays as it was.
		GetComponent<CanvasRenderer>().GetComponent<Image>().overrideSprite = spriteOn;
	}

	public virtual void setModeOff() {
		isModeOff = 1;
		GetComponent<CanvasRenderer>().GetComponent<Image>().overrideSprite = spriteOff;
	}
}
