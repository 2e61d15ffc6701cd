/*
 * Explosion effect that fades in to half alpha and then fades out. startBoom places and shows it
 * and resets the level's lose timer. createParts spreads parts in a circle and hides the boom.
 * boomFinish destroys it only if startBoom was called since the last finish.
 */
using UnityEngine;

public class ClassBoom : ClassBaseGameObject
{
	public GameObject prefabPartGo;

	public GameObject parentObj;

	bool isBoomWas;

	public AudioClip soundBoom;
	AudioSource audioSours;
	
	public override void Start () {
		base.Start();
		
		audioSours = this.gameObject.AddComponent<AudioSource>();

		startAlphaFrom0To(0.5f, 0.1f);
	}

	public override void endActionAlphaFrom0To() {
		base.endActionAlphaFrom0To();
		
		startAlphaTo0(false, 0.08f);
	}

	public void startBoom(GameObject parent, Vector3 pos) {

		parentObj = parent;
		transform.position = pos;

		if( ClassLevelController.LevelController != null ) {
			ClassLevelController.LevelController.resetTimeWaitLose();
		}

		isBoomWas = true;
		gameObject.SetActive(true);
	}

	public void createParts(int density) {
		
		// Integer division: 360 / 7 gives 51, so seven parts sit at 0 to 306 degrees; a density of
		// 0 throws DivideByZeroException.
		float rang = 360 / density;
		float rt = 0;
		while( (-- density) >= 0 ) {
			
			float rndSize = Random.Range(0.35f, 1.05f);
			
			float directionAngle = rt;
			rt += rang;
			
			GameObject partGo = 
				Instantiate(prefabPartGo, transform.position, Quaternion.identity, transform);
			ClassPartGo myPart = partGo.GetComponent<ClassPartGo>();
			myPart.setMyBoom(this);
			
			partGo.transform.Rotate( Vector3.forward * directionAngle );
			
			partGo.transform.localScale = new Vector3(rndSize, rndSize, rndSize);
		}
		
		gameObject.SetActive(false);
	}
	

	public void boomFinish() {
		
		// The flag turns later calls into no-ops, so the boom is destroyed once even when several
		// pieces finish.
		if( isBoomWas ) {
			isBoomWas = false;
			DestroyObject(gameObject);
		}
	}
}
