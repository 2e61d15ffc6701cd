/*
 * A static entry point for a reused yes/no slider. Show pauses gameplay, instantiates the
 * sliderYesNo resource when no instance is stored, and passes the text and flags to the
 * ClassSliderYesNo panel under Canvas/PanelMove. It can also schedule an automatic close after a
 * number of seconds. Destroying the instance unpauses gameplay and clears the static reference, so
 * the next Show creates a new slider.
 */
using UnityEngine;
using System.Collections;

public class ClassSliderYesNoMain : MonoBehaviour {

	public static ClassSliderYesNoMain SliderYesNoMain = null;

	public static void Show(string text, bool isShowOk = true, bool isShowClose = true, bool isStartWithMove = true, int timeWaitToClose = 0, int fontSize = 30) {
		ClassLevelController.IsGamePlayPause = true;
		if (SliderYesNoMain == null) {
			GameObject gameObject = Instantiate(Resources.Load("sliderYesNo")) as GameObject;
			SliderYesNoMain = gameObject.GetComponent<ClassSliderYesNoMain>();
		}
		SliderYesNoMain.setText(text, isShowOk, isShowClose, isStartWithMove, fontSize);
		if (timeWaitToClose > 0) {
			SliderYesNoMain.startAutimaticClose(timeWaitToClose);
		}
	}
	private void startAutimaticClose(int timeWaitToClose) {
		StartCoroutine("waitClose", timeWaitToClose);
	}

	IEnumerator waitClose(int timeWaitToClose) {
		// This is a real-time wait, so it still elapses when Time.timeScale is zero.
		yield return new WaitForSecondsRealtime(timeWaitToClose);
		Close();
	}

	public static void Close() {
		if (SliderYesNoMain != null) {
			SliderYesNoMain.close();
        }
	}

	void setText(string text, bool isShowOk = true, bool isShowClose = true, bool isStartWithMove = true, int fontSize=30) {
		transform.Find("Canvas").Find("PanelMove").GetComponent<ClassSliderYesNo>().setText(text, isShowOk, isShowClose, isStartWithMove, fontSize);
	}
	void close() {
		transform.Find("Canvas").Find("PanelMove").GetComponent<ClassSliderYesNo>().clickClose();
	}

	void OnDestroy() {
		ClassLevelController.IsGamePlayPause = false;
		SliderYesNoMain = null;
	}
}
