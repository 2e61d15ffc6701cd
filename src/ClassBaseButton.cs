/*
 * Base for UI buttons. On an interactable button it plays a click sound and tracks a press through
 * a shared static flag. It also fades the button's Image alpha out or in over frames. Start caches
 * the Image, the Button and the click clip, and the pointer handlers depend on that cache. Each
 * fade coroutine ends through an overridable end action and can then destroy the object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class ClassBaseButton : ClassMyObject , ISelectHandler, IEventSystemHandler, IPointerUpHandler, IPointerClickHandler {
	public string MENU = ClassLinks.MENU;
	public string INTERLEVEL = ClassLinks.INTERLEVEL;
	public string LEVEL = ClassLinks.LEVEL;
	public string SELECTOR = ClassLinks.SELECTOR;
	public string SHOP = ClassLinks.SHOP;
	public string PROMO_SELECTOR = ClassLinks.PROMO_SELECTOR;
	public string PROMO_LEVEL = ClassLinks.PROMO_LEVEL;
	public string PAUSE = ClassLinks.PAUSE;
	public string MENU_SOCIAL = ClassLinks.MENU_SOCIAL;

	/// <summary>
	/// Shared by every button: OnSelect sets it, and OnPointerUp or OnPointerClick clears it, but
	/// only while the button is interactable.
	/// </summary>
	public static bool IsMouseDown = false;

	[HideInInspector] public Image bImage;
	[HideInInspector] public Button but;
	[HideInInspector] public AudioClip soundClick;
	public string fromWhere = string.Empty;

	public override void Start () {
		base.Start();
		soundClick = ClassSound.GetAudioclipByName("Sounds/clickBut");

		// Image and Button are read from this same GameObject only when it has a CanvasRenderer;
		// the pointer handlers read but, so the object needs one.
		if (GetComponent<CanvasRenderer> () != null) {
			bImage = GetComponent<CanvasRenderer> ().GetComponent<Image>();
		}

		if (GetComponent<CanvasRenderer> () != null) {
			but = GetComponent<CanvasRenderer> ().GetComponent<Button>();
		}
	}

	public virtual void OnPointerClick (PointerEventData eventData) {
		if (!but.interactable)
		{
			return;
		}
		ClassSound.Play(soundClick, 0.5f, false, true);
		IsMouseDown = false;
	}

	public virtual void TaskOnClick() {
		print("ClassBaseButton TaskOnClick!!!");
	}

	public virtual void OnPointerUp (PointerEventData eventData) {
		if (!but.interactable)
		{
			return;
		}
		IsMouseDown = false;
	}

	public virtual void OnSelect (BaseEventData eventData) {
		if (!but.interactable)
		{
			return;
		}
		IsMouseDown = true;
	}

	public void startAlphaTo0(bool isDestory = true, float step = 0.08f) {
		if (gameObject.activeSelf) {
			StartCoroutine(setAlpha0(isDestory, step));
		}
	}

	public IEnumerator setAlpha0(bool isDestory = true, float step = 0.08f) {
		if(bImage != null) {
			// With step 0.08, alpha goes 1, 0.92 and so on down to about 0.04 over roughly 13
			// frames, so endActionAlpha0 afterwards sets it to exactly 0.
			for (float i = 1f; i >= 0; i -= step) {// set fon alpha to 0
				Color c = bImage.color;
				c.a = i;
				bImage.color = c;
				yield return new WaitForEndOfFrame();
			}
		}
		
		endActionAlpha0();
		if (isDestory) {
			Destroy (gameObject);
		}
	}

	public virtual void endActionAlpha0() {
		if(bImage != null) {
			Color c = bImage.color;
			c.a = 0;
			bImage.color = c;
		}
		StopCoroutine(setAlpha0(true, 0.08f));
	}

	public void startAlphaTo1(bool isDestory = true, float step = 0.08f) {
		if (gameObject.activeSelf) {
			StartCoroutine(setAlpha1(isDestory, step));
		}
	}

	public IEnumerator setAlpha1(bool isDestory = true, float step = 0.08f) {
		if(bImage != null) {
			// Counting up from 0, the last frame is about 0.96, and endActionAlpha1 then snaps
			// alpha to 1; with the default isDestory true, the object is still destroyed after
			// fading in.
			for (float i = 0f; i <= 1f; i += step) {
				Color c = bImage.color;
				c.a = i;
				bImage.color = c;
				yield return new WaitForEndOfFrame();
			}
		}
		
		endActionAlpha1();
		if (isDestory) {
			Destroy (gameObject);
		}
	}

	public virtual void endActionAlpha1() {
		if(bImage != null) {
			Color c = bImage.color;
			c.a = 1;
			bImage.color = c;
		}
		StopCoroutine(setAlpha0(true, 0.08f));
	}
}
