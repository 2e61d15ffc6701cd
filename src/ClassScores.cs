/*
 * Counts the score down from 1000, one point every 11th unpaused frame while isStopScore is false
 * and the score is positive, and shows it padded to four digits, so 42 reads 0042.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassScores : MonoBehaviour {
	public Text textScores;
	public Image imageFon;

	private string strScores = string.Empty;
	private int stepPause;

	public static bool isStopScore;
	public static int Scores = 1000;

	private void Start(){
		Scores = 1000;
		isStopScore = false;
		showScores();
	}

	private void Update(){
		if(!isStopScore && Time.timeScale != 0 && Scores > 0){
			if(++stepPause > 10){
				stepPause = 0;
				Scores--;
				showScores();
			}
		}
	}

	private void showScores(){
		strScores = Scores.ToString();
		while(strScores.Length < 4){
			strScores = "0" + strScores;
		}
		textScores.text = strScores;
	}

	private void OnDestroy(){
		Scores = 0;
	}
}
