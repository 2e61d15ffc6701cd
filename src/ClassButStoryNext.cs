using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The story's Next button: records that the story was seen and goes on to the Selector.
/// </summary>
public class ClassButStoryNext : ClassBaseButton {

	/// <summary>
	/// Set by the press, so a tap that ClassStory sees at the same time does not finish the parts.
	/// </summary>
	public static bool IsBtnPress = false;

	public override void Start(){
		base.Start();
		IsBtnPress = false;
	}

	public override void OnPointerClick(PointerEventData eventData){
		base.OnPointerClick(eventData);
		IsBtnPress = true;
		PlayerPrefs.SetInt(ClassIconLevel.IsStoryWas, 1);
		AutoFade.LoadLevel("Selector", 0.3f, 0.3f, Color.black, true, true);
	}
}
