using UnityEngine;

/// <summary>
/// The sound on/off button of the settings slider; the state is saved under IS_SOUND_OFF.
/// </summary>
public class ClassButSound : ClassBaseButtonOnOff {

	public static string IS_SOUND_OFF = "IS_SOUND_OFF";

	public override void Start(){
		base.Start();
		if(PlayerPrefs.GetInt(IS_SOUND_OFF) == 1){
			setModeOff();
		}else{
			setModeOn();
		}
	}

	public override void changeMode(){
		base.changeMode();
		PlayerPrefs.SetInt(IS_SOUND_OFF, isModeOff);
		TestMode();
	}

	/// <summary>
	/// Applies the saved state to the sounds.
	/// </summary>
	public static void TestMode(){
		ClassSound.SetIsMute(PlayerPrefs.GetInt(IS_SOUND_OFF) == 1);
	}
}
