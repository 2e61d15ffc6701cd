/*
 * Drops acorns in the menu at random intervals once startAction is called, and counts the ones
 * taken, saving the best count in PlayerPrefs. Each acorn gets a back reference so it can report
 * through acornTaken or removeAcornIfOut.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ClassAcornsGenerateMenu : MonoBehaviour
{				
	public Vector2 rangePauseNext;
	int timer;
	int curPauseNext;
	
	public float rndLeftRight = 2f;
	
	public GameObject prefabAcorn;

	bool isStart;

	public static  string BEST_ACORNS_TAKEN_MENU = "BEST_ACORNS_TAKEN";

	public static ClassAcornsGenerateMenu AcornsGenerateMenu;

	public Text textAcorns;
	public Text textAcornsFon;

	int countAcorns;
	int bestAcorns;

	ArrayList arrAcorns = new ArrayList();
	void Start () {
		// Random.Range with ints excludes the upper bound, so a range of (30, 60) gives pauses of
		// 30 to 59 fixed steps.
		curPauseNext = Random.Range( Mathf.FloorToInt(rangePauseNext.x), Mathf.FloorToInt(rangePauseNext.y) );

		AcornsGenerateMenu = this;

		textAcorns.text = string.Empty;
		textAcornsFon.text = textAcorns.text;
		countAcorns = 0;
		bestAcorns = PlayerPrefs.GetInt( BEST_ACORNS_TAKEN_MENU );
	}

	public void startAction() {
		isStart = true;
	}

	void FixedUpdate () {
		if( isStart ) {
			// An acorn spawns on the step after the timer passes the pause; a pause of 40 spawns
			// every 41 fixed steps.
			if( (++ timer) > curPauseNext ) {
				createAcorn();
				curPauseNext = Random.Range( Mathf.FloorToInt(rangePauseNext.x), Mathf.FloorToInt(rangePauseNext.y) );
				timer = 0;

				// Removing the oldest entry right after a spawn keeps the list at ten acorns at
				// most.
				if( arrAcorns.Count > 10 ) {
					//выносим тот у которого старый индекс
					GameObject acornDestroy = arrAcorns[0] as GameObject;
					arrAcorns.RemoveAt(0);
					DestroyObject( acornDestroy );
				}
			}
		}
	}
	
	public void removeAcornIfOut(GameObject acorn) {
		destroyAcorn(acorn);
	}

	public void acornTaken(GameObject acorn) {

		//store best value acornTaken
		countAcorns ++;
		if( countAcorns > bestAcorns ) {
			bestAcorns = countAcorns;
			PlayerPrefs.SetInt(BEST_ACORNS_TAKEN_MENU, bestAcorns);
		}
		textAcorns.text = countAcorns.ToString();
		textAcornsFon.text = textAcorns.text;

		destroyAcorn(acorn);
	}

	void destroyAcorn(GameObject acorn) {
		// Only acorns still in the list are destroyed, and the loop breaks right after Remove, so
		// the changed ArrayList is not enumerated further.
		foreach(GameObject _acorn in arrAcorns ) {
			if( _acorn == acorn ) {
				arrAcorns.Remove(acorn);
				DestroyObject( acorn );
				break;
			}
		}
	}

	void createAcorn() {
		Quaternion q1 = Quaternion.identity;
		Quaternion q2 = Quaternion.Euler(0, 0, Random.Range(-360, 360) );
		
		Vector2 pos = transform.position;
		pos.x += Random.Range(-rndLeftRight, rndLeftRight);
		GameObject acorn = Instantiate(prefabAcorn, pos, q2, transform);
		
		int rt = 1;
		// rt picks a random spin direction, and the spin magnitude goes up to 700 degrees per
		// second.
		if( Random.value > 0.5f ) rt = -1;
		
		acorn.GetComponent<Rigidbody2D>().angularVelocity = Random.value * 700 * rt; 
		acorn.GetComponent<ClassPhisAcornInMenu>().parentObj = this;
		
		arrAcorns.Add( acorn );
	}
	
	void OnDestroy() {
		AcornsGenerateMenu = null;
	}
}
