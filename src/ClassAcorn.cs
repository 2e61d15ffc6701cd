/*
 * Runs a collectible acorn on a level. At start it registers in a static list and in the level
 * count. When a piggy selects it, it flies toward that piggy each physics step, shrinks into it
 * and is counted as eaten. setSelected starts the chain waitFly, then waitEated, then setEated. An
 * eaten acorn raises a saved total in PlayerPrefs and a per-level counter that ClassAchievements
 * later reports. If the piggy is gone or starts dying on the way, the acorn fades out instead.
 */
using UnityEngine;
using System.Collections;

public class ClassAcorn : ClassDynamicObjects
{
	public bool isPhysic;
	[HideInInspector]
	public bool isFlying;
	ClassPiggy piggyToFly;
	
	public AudioClip soundTake;
	bool isTaken;
	bool isStartToDestroy;
	
	int idd;
	int timeWaitEated;

	public bool isRemoveAnimator;

	public static string COUNT_EATED_ACORNS = "COUNT_EATED_ACORNS";
	public static string IS_GET_50000 = "IS_GET_50000";
	public static ArrayList ArrAcorns = new ArrayList();
	static int ID = 0;

	public static int CountAcornsOnLevel = 0;

	/// <summary>
	/// для достижений
	/// </summary>
	public static int CountAcornsEatedOnLevelForAchi = 0;

	public override void Start () {
		base.Start();
		
		// Acorns hidden on easy levels return before counting, so they never enter ArrAcorns or
		// CountAcornsOnLevel.
		if( ClassFlags.IsEasyLevels && isHideForEasy )
		{
			gameObject.SetActive(false);
			return;
		}
		
		// idd takes the next value of a static counter that keeps growing across every acorn
		// started in the session.
		ID ++;
		idd = ID;
		
		// A physical acorn keeps a dynamic body and collider but loses its animator; any other
		// acorn loses its collider and body and stays animated.
		if( isPhysic ) {
			createPhysic();
		}
		else {
			createNoPhysic();
		}
		
		if( isRemoveAnimator ) {
			Destroy( gameObject.transform.GetChild(0).gameObject.GetComponent<Animator>() );			
		}
		
		ArrAcorns.Add(this);
		
		CountAcornsOnLevel ++;
	}
	
	void Awake() {
	}

	public static int GetCountEated() {
		return PlayerPrefs.GetInt(COUNT_EATED_ACORNS, 0);
	}

	public static void AddCountEated() {
		int countEated = GetCountEated() + 1;
		
		PlayerPrefs.SetInt(COUNT_EATED_ACORNS, countEated);
		
		// The 50000 unlock fires only on the exact step that reaches 50000, and only once, guarded
		// by the IS_GET_50000 flag in PlayerPrefs.
		if( countEated == 50000 && 
		    PlayerPrefs.GetInt(IS_GET_50000) == 0 )
		{
			ClassAchievements.MakeAchiByName(ClassAchievements.EAT_50000);
			PlayerPrefs.SetInt(IS_GET_50000, 1);
		}
		
		CountAcornsEatedOnLevelForAchi ++;
	}
	
	void createPhysic() {
		body.isKinematic = false;
		GetComponent<PolygonCollider2D>().enabled = true;
		
		Destroy( gameObject.transform.GetChild(0).gameObject.GetComponent<Animator>() );
		
	}
	
	void createNoPhysic() {
		Destroy( GetComponent<PolygonCollider2D>() );
		Destroy( GetComponent<Rigidbody2D>() );
	}
	

	public void setSelected(ClassPiggy piggyToFly) {
		this.piggyToFly = piggyToFly;
		
		isFlying = true;
		startTake();

		ClassSound.Play(soundTake, 0.3f);
		StartCoroutine( waitFly() );
	}
	
	void startTake() {
		isTaken = true;
		
		if( isPhysic ) {
			Destroy( GetComponent<PolygonCollider2D>() );
			Destroy( GetComponent<Rigidbody2D>() );
		}
		else {
			Destroy( gameObject.transform.GetChild(0).gameObject.GetComponent<Animator>() );
		}
		
		render.sortingLayerName = "acorns";
	}
	
	float speed = 0.05f;
	float kSpeed = 1;
	/// <summary>
	/// Each fixed step moves speed*kSpeed toward the piggy's centre, and kSpeed grows by 0.05
	/// beforehand. The first step is therefore 0.05*1.05 = 0.0525 units and later steps are longer.
	/// Once the remaining distance fits in one step, the acorn snaps onto the piggy.
	/// </summary>
	IEnumerator waitFly() {
		
		bool isInFinish = false;
		while(!isInFinish) {
			if( piggyToFly == null || piggyToFly.isDieStart ) {
				startAlphaTo0(true);
				break;
			}
			
			kSpeed += 0.05f;
			
			Vector2 pointToFinish = piggyToFly.transform.position; //приходим в центр того, кого догоняем
			Vector2 newLocation = ClassMath.getPointOnSegment(transform.position, pointToFinish, speed * kSpeed);
			
			float distans = Vector2.Distance(newLocation, pointToFinish);
			if( distans <= speed * kSpeed ) {
				newLocation = pointToFinish;
				isInFinish = true;
			}
			
			transform.position = newLocation;

			yield return new WaitForFixedUpdate();
		}
		
		//ждем чуть-чуть и выставляем как еденую или испаряем
		if( isInFinish ) {
			StartCoroutine( waitEated() );
		}
	}
	
	IEnumerator waitEated() {
		yield return new WaitForFixedUpdate();

		piggyToFly.setAcornNear(this);

		// The pre-increment gives 16 passes (1 to 16), each scaling by 0.96, so the acorn ends at
		// about 0.52 of its size while riding on the piggy.
		while( (++ timeWaitEated) < 17 ) {
			
			if( piggyToFly == null || piggyToFly.isDieStart ) {
				startAlphaTo0(true, 0.1f);
				break;
			}
			
			transform.position = piggyToFly.transform.position;
			transform.localScale *= 0.96f;
			
			yield return new WaitForFixedUpdate();	
		}
		
		setEated();
	}
	
	void setEated() {
		// The piggy is checked again because it may have died or vanished during the last wait
		// step.
		if( piggyToFly == null || piggyToFly.isDieStart ) {
			startAlphaTo0(true, 0.1f);
			return;
		}
		
		AddCountEated();
		ClassLevelController.LevelController.acornEated();
		isLive = false;
	}
	
	/// <summary>
	/// An acorn lost off screen is reported to the level controller before the base result is
	/// returned.
	/// </summary>
	public override bool testOutScreen() {
		if( base.testOutScreen() ) {
			ClassLevelController.LevelController.acornLose();
			return true;
		}
		return false;
	}

	public override void destroy() {
		ArrAcorns.Remove(this);
		base.destroy();
	}
}
