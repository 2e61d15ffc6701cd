/*
 * Menu button loads the scene named in AutoFade.NameLastLevel through a fade.
 */
using UnityEngine;

public class ClassShopCanvasMenu : MonoBehaviour {
	private void Start(){
	}

	public void onClickMenu(){
		AutoFade.LoadLevel(AutoFade.NameLastLevel, 0.3f, 0.3f, Color.black, true, true);//раелизованный способ моментальный
	}
}
