/*
 * Plays a click sound when a wardrobe icon is pressed, unless the press ended a shop scroll. Other
 * code reaches it through a static set in Start and cleared in OnDestroy.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;


public class ClassSliderWardrobe : MonoBehaviour
{
	public static ClassSliderWardrobe SliderWardrobe;


	void Start ()
	{
		SliderWardrobe = this;
	}

	public  void clickIconWardrobe (ClassIconSliderWardrobe iconWardrobe)
	{
		if (!ClassShopScroll.IsWasMove) {
			ClassSound.Play ("Sounds/Menus/clickIcon", 0.8f);
		}
	}

	void Update ()
	{
					
	}

	void OnDestroy ()
	{
		SliderWardrobe = null;
	}


}
