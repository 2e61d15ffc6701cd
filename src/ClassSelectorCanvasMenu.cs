using UnityEngine;
using UnityEngine.UI;

public class ClassSelectorCanvasMenu : MonoBehaviour {
	public Button but_menu;
	public Button but_rate;
	public Button but_more;
	public Button but_coins;
	public Button but_score;
	public GameObject polosa;

	private void Start(){
		Camera.main.orthographicSize = ClassMath.GetSizeForCamera() * 1.11f; 
		if(!ClassPreloader.IsWasAdsAfterLevel){
			showMainMenuAdsInSelector();
		}else{
			if(!ClassPreloader.IsAdMobeWasShowInMainMenu){
				if(ClassPreloader.InterstitialInMenu != null){
					if(!ClassPreloader.InterstitialInMenu.IsLoaded()){
						ClassPreloader.LoadAdMobInMenu();
					}
				}
			}
		}
	}

	private void showMainMenuAdsInSelector(){
		if(!ClassPreloader.IsAdMobeWasShowInMainMenu){
			ClassPreloader.showAdMobeInMainMenu(null, false);
			if(!ClassPreloader.IsAdMobeWasShowInMainMenu){
				Invoke("showMainMenuAdsInSelector", 1);
			}
		}
	}

	public void onClickCoins(){
		ClassLevelController.SHOP_COINTS();
	}

	public void onClickWardrobe(){
		ClassLevelController.SHOP_WARDROBE();
	}

	public void clickMoregames(){
		hideShowAllButtons(false);
		NotificationCenter.getI.addCallback(ClassSliderPromo.CLICK_CLOSE_CLIDER_PROMO, promoClose);
	}

	private void promoClose(object e){
		NotificationCenter.getI.removeCallback(ClassSliderPromo.CLICK_CLOSE_CLIDER_PROMO, promoClose);
		hideShowAllButtons(true);
	}

	private void hideShowAllButtons(bool isShow){
		but_menu.gameObject.SetActive(isShow);
		but_rate.gameObject.SetActive(isShow);
		but_more.gameObject.SetActive(isShow);
		but_coins.gameObject.SetActive(isShow);
		but_score.gameObject.SetActive(isShow);
		polosa.SetActive(isShow);
	}

	public void onClickMenu(){
		if(ClassSelectorScroll.SelectorScroll.isMoveWas){
			return;
		}

		#if UNITY_EDITOR
		PlayerPrefs.Save();
		#endif
		AutoFade.LoadLevel("Menu", 0.3f, 0.3f, Color.black, true, true);//раелизованный способ моментальный
	}
}
