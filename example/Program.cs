// The start: it does the engine's part for the launch scene. It builds the scene's objects (the main
// camera, and the GameObject with ClassPreloader wired to its debug Text), then runs the stand-in's
// player loop in game time until the preloader has loaded "Menu". The log is printed as it goes, and the
// preloader's debug text at the end.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Program {
	public static int Main(){
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();

		GameObject debug = new GameObject("textDebug");
		Text textDebug = debug.AddComponent<Text>();

		GameObject preloader = new GameObject("Preloader");
		preloader.SetActive(false);
		preloader.AddComponent<ClassPreloader>().textDebug = textDebug;
		preloader.SetActive(true);

		bool loaded = Engine.RunUntil(() => SceneManager.GetActiveScene().name == "Menu", 30f);
		Debug.Log("Preloader's debug text:" + textDebug.text);
		Debug.Log(loaded ? "Menu is loaded at " + Time.time.ToString("0.00") + " s of game time" : "Menu was not loaded");
		return loaded ? 0 : 1;
	}
}
