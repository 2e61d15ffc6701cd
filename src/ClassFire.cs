/*
 * Fire that calls onFire on every ClassStaticObjects it overlaps in each physics step. First
 * contact with an object named triggerWater starts one fade to alpha 0 in 0.03 steps, after which
 * the fire is destroyed.
 */
using UnityEngine;

public class ClassFire : ClassBaseGameObject {

	private bool isStartDestroy;

	public AudioClip soundFire;
	private AudioSource audioSours;

	public override void Start () {
		base.Start();
		audioSours = gameObject.AddComponent<AudioSource> ();
	}

	void OnTriggerStay2D(Collider2D other) { inTrigger(other); }

	void OnTriggerEnter2D(Collider2D other) {
		if(!isStartDestroy && other.gameObject.name == "triggerWater") {
			isStartDestroy = true;
			startAlphaTo0(true, 0.03f);
		}
	}

	void inTrigger(Collider2D other) {
		ClassStaticObjects cSt = other.gameObject.GetComponent<ClassStaticObjects>();
		if(cSt!=null) {
			cSt.onFire(this);
		}
	}
}
