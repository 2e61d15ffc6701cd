/*
 * Story picture part that starts at zero scale. On its first Update it restores its size, jumps
 * past the left screen edge and, after pauseStart seconds, slides back to its start position with
 * iTween. Every part registers in the static Arr, so CreateFinish can snap them all home, and
 * destroy removes a part from that list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ClassBasePartStory : ClassBaseGameObject
{
	protected Vector3 homePos;
	protected Vector3 startScale;
	public float pauseStart;

	public static ArrayList Arr = new ArrayList();

	public override void Start () {
		base.Start();
		homePos = new Vector3(transform.position.x, transform.position.y, transform.position.z);

		Arr.Add(this);
	}

	public virtual void Awake() {
		startScale = transform.localScale;
		// Zero scale hides the part until waitABit restores startScale, which is captured here
		// before Start runs.
		transform.localScale = new Vector3(0f, 0f, 0f);
	}
	
	public virtual Vector3 getPointOutOfScreen() {
		// RectTransform width over 100 serves as the part's size in world units. The part is
		// placed 1.2 of that beyond the left edge: 200 wide with worldScreenSize.x 5 gives -5 -
		// 2.4 = -7.4.
		float scale = GetComponent<RectTransform>().rect.size.x/100f;
		float posx = -worldScreenSize.x - scale * 1.2f;
		return new Vector3(posx, transform.position.y, transform.position.z);
	}
	
	bool isWaitABitWas;
	public virtual void waitABit() {
		transform.localScale = startScale;
		transform.position = getPointOutOfScreen();

		Invoke("waitStart", pauseStart);
	}
	
	void waitStart() {
		// If the story finished during the pause, the part stays put and CreateFinish places it.
		if( !ClassStory.IsFinish )
		startTween();
	}

	bool isTweenStart;
	public float timeGo = 1.4f;	
	[HideInInspector]
	public  iTween.EaseType easeType = iTween.EaseType.easeOutExpo;
	
	public virtual void startTween() {

		// Stops repeated calls from starting a second tween.
		if( isTweenStart ) return ;
		
		Hashtable param = new Hashtable();
		param.Add("position", homePos);
		param.Add("time", timeGo);
		param.Add("looptype", iTween.LoopType.none);
		// ignoretimescale lets the slide run even while Time.timeScale is zero.
		param.Add("ignoretimescale", true);
		param.Add("easetype", easeType);
		param.Add("oncomplete", "stopedInHome");
		
		iTween.MoveTo(gameObject, param);

		isTweenStart = true;
	}
	
	public override void removeFirstIfOutOfScreen() {
	}
	
	public override void Update() {
		base.Update();
		
		if( !isWaitABitWas ) {
			waitABit();
			isWaitABitWas = true;
		}
	}

	public static void CreateFinish() {
		
		foreach(ClassBasePartStory part in Arr ) {
			part.createFinish();
		}
	}
	

	public virtual void createFinish () {

		print("ClassBasePartStory createFinish");

		transform.position = homePos;
	}
	
	public virtual void stopedInHome () {}

	public override void destroy ()
	{
		Arr.Remove(this);
		base.destroy ();
	}
}
