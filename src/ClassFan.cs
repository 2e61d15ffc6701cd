using UnityEngine;

/// <summary>
/// A level's fan. A tap starts or stops it and the wind on the dynamic objects; while it runs it
/// sends out ClassVetrinka streaks from xVetrinkaStart to xVetrinkaDestroy (local x).
/// </summary>
public class ClassFan : ClassBaseGameObject {

	public bool isStart;
	public float cours = 1;//1 - the air goes left, -1 - right
	public float xVetrinkaStart = 0;
	public float xVetrinkaDestroy = -10;
	public float heightVetrinka = 1;
	public int pauseVetrinka = 10;
	public GameObject prefabVetrinka;

	int timeVetrinka;

	public override void Start(){
		base.Start();
		if(isStart){
			startFan();
		}
	}

	void OnMouseDown(){
		if(ClassLevelController.IsGamePlayPause){
			return;
		}
		if(isStart){
			stopFan();
		}else{
			startFan();
		}
	}

	void startFan(){
		isStart = true;
		ClassDynamicObjects.StartOrStopVeterAll(true);
	}

	void stopFan(){
		isStart = false;
		ClassDynamicObjects.StartOrStopVeterAll(false);
	}

	public override void FixedUpdate(){
		base.FixedUpdate();
		// One streak every pauseVetrinka physics steps while the fan runs.
		if(isStart && ++timeVetrinka >= pauseVetrinka){
			timeVetrinka = 0;
			createVetrinka();
		}
	}

	void createVetrinka(){
		GameObject obj = Instantiate(prefabVetrinka, transform);
		obj.transform.localPosition = new Vector2(xVetrinkaStart, Random.Range(-heightVetrinka, heightVetrinka));
		obj.GetComponent<ClassVetrinka>().fan = this;
	}
}
