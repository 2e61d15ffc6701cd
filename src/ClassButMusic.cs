using UnityEngine;

/// <summary>
/// The music on/off button of the settings slider; the state is saved under IS_MUSIC_OFF.
/// </summary>
public class ClassButMusic : ClassBaseButtonOnOff {

	public static string IS_MUSIC_OFF = "IS_MUSIC_OFF";

	public override void Start(){
		base.Start();
		if(PlayerPrefs.GetInt(IS_MUSIC_OFF) == 1){
			setModeOff();
		}else{
			setModeOn();
		}
	}

	public override void changeMode(){
		base.changeMode();
		PlayerPrefs.SetInt(IS_MUSIC_OFF, isModeOff);
		TestMode();
	}

	/// <summary>
	/// Applies the saved state to the music.
	/// </summary>
	public static void TestMode(){
		ClassMusic.SetIsMute(PlayerPrefs.GetInt(IS_MUSIC_OFF) == 1);
	}
}
