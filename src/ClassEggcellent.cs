using UnityEngine;

/// <summary>
/// The praise on the level-complete slider: hidden until playAnimate.
/// </summary>
public class ClassEggcellent : ClassBaseAnimation {

	// The slider's Start stops it, maybe before this Start, so the Animator is taken here.
	void Awake(){
		anim = GetComponent<Animator>();
	}

	public override void playAnimate(){
		gameObject.SetActive(true);
		base.playAnimate();
	}

	public override void stopAnimate(){
		base.stopAnimate();
		gameObject.SetActive(false);
	}
}
