using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

/// <summary>
/// Loads scenes with a colour fade. Created on first use and kept across scenes; it fades in
/// unscaled time, so it also runs from a paused game, and the load resumes time.
/// </summary>
public class AutoFade : MonoBehaviour {

	static AutoFade m_Instance = null;

	/// <summary>
	/// The scene left by the last load.
	/// </summary>
	public static string NameLastLevel = string.Empty;
	public static int NumLastLevel;

	/// <summary>
	/// The fade colour; its alpha is how much of the screen it covers. Nothing is drawn from it here.
	/// </summary>
	public Color color = new Color(0, 0, 0, 0);

	static AutoFade Instance {
		get {
			if(m_Instance == null){
				m_Instance = new GameObject("AutoFade").AddComponent<AutoFade>();
			}
			return m_Instance;
		}
	}

	void Awake(){
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// With isMoment (the way the game uses) the scene is loaded at once and the colour then clears
	/// from it; otherwise the colour first covers the old scene over fadeOutTime.
	/// </summary>
	public static void LoadLevel(string name, float fadeOutTime, float fadeInTime, Color color, bool isMoment = true, bool isFadeIn = true){
		Instance.startFade(name, 0, fadeOutTime, fadeInTime, color, isMoment, isFadeIn);
	}

	public static void LoadLevelByInd(int ind, float fadeOutTime, float fadeInTime, Color color){
		Instance.startFade(null, ind, fadeOutTime, fadeInTime, color, true, true);
	}

	IEnumerator fading;

	void startFade(string name, int ind, float fadeOutTime, float fadeInTime, Color color, bool isMoment, bool isFadeIn){
		// A new load replaces one still fading.
		if(fading != null){
			StopCoroutine(fading);
		}
		color.a = this.color.a;
		this.color = color;
		fading = fade(name, ind, fadeOutTime, fadeInTime, isMoment, isFadeIn);
		StartCoroutine(fading);
	}

	IEnumerator fade(string name, int ind, float fadeOutTime, float fadeInTime, bool isMoment, bool isFadeIn){
		if(!isMoment){
			while(color.a < 1){
				yield return null;
				setAlpha(fadeOutTime > 0 ? color.a + Time.unscaledDeltaTime / fadeOutTime : 1);
			}
		}
		setAlpha(1);
		load(name, ind);

		if(isFadeIn){
			while(color.a > 0){
				yield return null;
				setAlpha(fadeInTime > 0 ? color.a - Time.unscaledDeltaTime / fadeInTime : 0);
			}
		}
		setAlpha(0);
	}

	void load(string name, int ind){
		Scene scene = SceneManager.GetActiveScene();
		NameLastLevel = scene.name;
		NumLastLevel = scene.buildIndex;

		Time.timeScale = 1;
		if(name == null){
			SceneManager.LoadScene(ind);
		}else{
			SceneManager.LoadScene(name);
		}
	}

	void setAlpha(float alpha){
		color.a = Mathf.Clamp01(alpha);
	}
}
