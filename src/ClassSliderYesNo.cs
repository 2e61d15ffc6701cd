/*
 * A message panel with optional OK and close buttons that locks shop scrolling from start until it
 * closes. It either slides in through the base slider or, when isStartWithMove is false, pauses
 * all game objects and jumps straight to the center. A close request that arrives before the panel
 * has stopped in the center is remembered and carried out on arrival.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassSliderYesNo : ClassBaseMenuSlider {

	public Text textFon;
	public Text textMain;
	public Button butOk;
	public Button butClose;

	public static string CLICK_OK = "CLICK_OK";
	public static string CLICK_CLOSE = "CLICK_CLOSE";

	bool isNeedClose;

	bool isStartWithMove = true;

	// Use this for initialization
	public override void Start() {
		base.Start();
		ClassShopScroll.IsLockMove = true;
	}


	public void setText(string text, bool isShowOk = true, bool isShowClose = true, bool isStartWithMove = true, int fontSize = 30) {
		textFon.fontSize = fontSize;
		textMain.fontSize = fontSize;
		textFon.text = text;
		textMain.text = text;
		butOk.image.enabled = isShowOk;
		butClose.image.enabled = isShowClose;
		butOk.enabled = isShowOk;
		butClose.enabled = isShowClose;
		this.isStartWithMove = isStartWithMove;
	}

	public override void waitABit() {
		if (isStartWithMove) {
			base.waitABit();
        } else {
			ClassBaseGameObject.SetPauseResumeGameToAll(true);
			transform.localScale = startScale;
			upPos = transform.position;

			centerPos = new Vector3(0, 0, transform.position.z);
			transform.position = centerPos;
			stopedInCenter();
		}
	}

	/// <summary>
	/// CLICK_OK is posted first; CLICK_CLOSE follows only once the panel is allowed to close, which
	/// may be later.
	/// </summary>
	public void clickOk() {
		NotificationCenter.getI.postNotification(CLICK_OK, this);
		clickClose();
	}

	public override void clickClose() {
		if (isStopedInCenterWas) {
			base.clickClose();
			NotificationCenter.getI.postNotification(CLICK_CLOSE, this);
			ClassShopScroll.IsLockMove = false;
		} else {
			isNeedClose = true;
		}
	}

	public override void stopedInCenter() {
		base.stopedInCenter();
		if (isNeedClose) {
			clickClose();
		}
	}

	public override void stopedInHome() {
		base.stopedInHome();
	}

}
