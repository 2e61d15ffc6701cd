/*
 * Modal slider that starts hidden at zero scale with gameplay paused. After a few frames it tweens
 * from its placed position down to y 0 while a backing panel fades toward black. clickClose sends
 * it back up and fades the panel out; when the upward tween ends, the game resumes and mainParent
 * is destroyed. Flags set in these methods drive the per-frame panel fades in Update.
 */
using UnityEngine;
using System.Collections;

public class ClassBaseMenuSlider : ClassBaseGameObject {//GameSlider move from up to center

	protected Vector3 centerPos;
	protected Vector3 upPos;
	public GameObject mainParent;
	public GameObject panel;
	private CanvasRenderer panelRender;

	private bool isMoveUp;
	protected bool isMoveToCenter;
	private bool isChangingAlphaPanelToBlack;
	private bool isChangingAlphaPanelTo0;
	protected Vector3 startScale;
	private bool isWaitABitWas;
	public bool isStopedInCenterWas;

	public int timerStart = 6;
	private int  timeWaitStart;

	public AudioClip soundSliderStart;
	public AudioClip soundSliderOver;
	public AudioClip soundClick;

	public override void Start () {
		base.Start();
		panelRender = panel.GetComponent<CanvasRenderer> ();
		panelRender.SetAlpha(0f);
		isChangingAlphaPanelToBlack = true;
	}

	/// <summary>
	/// Awake runs before Start, so the slider is invisible and the pause flag is set before its
	/// first frame; waitABit later restores startScale.
	/// </summary>
	void Awake() {
		ClassLevelController.IsGamePlayPause = true;
		startScale = transform.localScale;
		transform.localScale = new Vector3(0f,0f,0f);
	}

	public virtual void waitABit() {
		SetPauseResumeGameToAll(true);
		transform.localScale = startScale;
		// upPos is assigned only here, so clickClose must come after this call or it tweens to the
		// zero vector.
		centerPos = new Vector3(transform.position.x , 0f, transform.position.z);
		upPos = transform.position;
		isMoveToCenter = true;

		Hashtable args = new Hashtable();
		args.Add("position", centerPos);
		args.Add("time", 0.7f);
		args.Add("looptype", iTween.LoopType.none);
		args.Add("ignoretimescale", true);
		args.Add("oncomplete","stopedInCenter");
		iTween.MoveTo(gameObject, args);

		ClassSound.Play("Sounds/Level/sliderOver", 0.5f, false);
	}

	/// <summary>
	/// Empty override, so the base removal check never runs for this slider.
	/// </summary>
	public override void removeFirstIfOutOfScreen() {}

	public override void Update() {
		base.Update();
		if(!isWaitABitWas) {
			// Pre-increment with timerStart 6 fires on the seventh Update, and only once.
			if(++timeWaitStart > timerStart) {
				waitABit();
				isWaitABitWas = true;
			}
		}

		if(isChangingAlphaPanelToBlack) {
			float newAlpha = panelRender.GetAlpha();
			newAlpha += 0.05f;
			// Fade-in adds 0.05 per frame from 0 and stops near 0.95; stopedInCenter then fixes it
			// at exactly 0.95.
			if(newAlpha < 0.95f) {
				panelRender.SetAlpha(newAlpha);
			}else {
				isChangingAlphaPanelToBlack = false;
			}
		}

		if(isChangingAlphaPanelTo0) {
			float newAlpha = panelRender.GetAlpha();
			newAlpha -= 0.05f;
			if(newAlpha > 0f) {
				panelRender.SetAlpha(newAlpha);
			}else {
				isChangingAlphaPanelTo0 = false;
				DestroyObject(panel);
			}
		}
	}

	public virtual void clickClose() {
		isMoveUp = true;
		isChangingAlphaPanelTo0 = true;
		isMoveToCenter = false;

		Hashtable args = new Hashtable();
		args.Add("position", upPos);
		args.Add("time", 0.7f);
		args.Add("ignoretimescale", true);
		args.Add("oncomplete","stopedInHome");
		iTween.MoveTo(gameObject, args);

		ClassSound.Play("Sounds/Level/sliderOver", 0.5f, false);
	}

	public virtual void stopedInCenter(){ //return from up to center
		isStopedInCenterWas = true;
		transform.position = centerPos;
		panelRender.SetAlpha(0.95f);
	}

	public virtual void stopedInHome() {//return from center to up
		SetPauseResumeGameToAll(false);
		ClassLevelController.IsGamePlayPause = false;
		DestroyObject(mainParent);
	}
}
