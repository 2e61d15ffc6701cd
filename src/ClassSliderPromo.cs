/*
 * A promo slider that tags both of its buttons with the more-games source when the wait step runs,
 * and posts a notification whenever it is closed.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassSliderPromo : ClassBaseMenuSlider {

	public static string CLICK_CLOSE_CLIDER_PROMO = "CLICK_CLOSE_CLIDER_PROMO";
	public ClassBaseButton but_dws;
	public ClassBaseButton but_pancho;

	public override void Start() {
		base.Start();
	}

	public override void waitABit() {
		base.waitABit();
		but_dws.fromWhere = ClassMoreGames.FROM_WHERE;
		but_pancho.fromWhere = ClassMoreGames.FROM_WHERE;
	}

	public override void clickClose() {
		base.clickClose();
		NotificationCenter.getI.postNotification(CLICK_CLOSE_CLIDER_PROMO, this);
	}
}
