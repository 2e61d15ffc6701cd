/*
 * Drives idle animations for a menu character. Each of seven named animations has its own
 * countdown. While nothing plays, each physics step decrements every countdown and starts the
 * first one that has gone negative, playing a grunt sound for the two grunt animations. Stopping
 * an animation re-rolls only that animation's countdown, so the others keep their progress. The
 * double-grunt animation is started without sound two seconds after start if nothing is playing by
 * then.
 */
using UnityEngine;

public class ClassSwin2Menu : ClassBaseAnimation {

	public static string stat = "stat";
	public static string morgMenu = "morgMenu";
	public static string uho1 = "uho1";
	public static string menuNoga = "menuNoga";
	public static string hru = "hru";
	public static string hruhru = "hruhru";
	public static string glazaUp = "glazaUp";

	public string preffAnim = "2";
	private string nameAnimPlaing = string.Empty;

	private int waitHru;
	private int waitHruHru;
	private int waitUho1;
	private int waitMenuNoga;
	private int waitStat;
	private int waitMorganie;
	private int waitGlazaUp;
	private ClassSound soundHru;
	private ClassSound soundHruHru;

	// Use this for initialization
	public override void Start() {
		base.Start();
		soundHru = ClassSound.GetSoundByName("Sounds/Level/piggy/Hru");
		soundHruHru = ClassSound.GetSoundByName("Sounds/Level/piggy/HruHru");
		createPauseAnim();
		Invoke("startFirstAnim", 2f);
	}

	void startFirstAnim() {
		if (!isPlaying) {
			playAnim(hruhru);
		}
	}

	public void stopJustAnimation() {
		// This clears the current name, so a later stopAnim call re-rolls no countdown.
		nameAnimPlaing = string.Empty;
		anim.speed = 0;
		isPlaying = false;
	}

	public void stopAnim() {
		createPauseAnim(nameAnimPlaing);
		stopJustAnimation();
	}

	public virtual void createPauseAnim(string nameAnim = null) {
		// A null name re-rolls every countdown, which is what Start uses.
		if (nameAnim == stat || nameAnim == null) {
			// Random.Range with int arguments excludes the maximum, so this gives 200 to 299
			// steps.
			waitStat = Random.Range(200, 300);
		}
		if (nameAnim == uho1 || nameAnim == null) {
			waitUho1 = Random.Range(150, 250);
		}
		if (nameAnim == menuNoga || nameAnim == null) {
			waitMenuNoga = Random.Range(450, 800);
		}
		if (nameAnim == morgMenu || nameAnim == null) {
			waitMorganie = Random.Range(100, 200);
		}
		if (nameAnim == hru || nameAnim == null) {
			waitHru = Random.Range(250, 500);
		}
		if (nameAnim == hruhru || nameAnim == null) {
			waitHruHru = Random.Range(250, 500);
		}
		if (nameAnim == glazaUp || nameAnim == null) {
			waitGlazaUp = Random.Range(400, 700);
		}
	}

	public void playAnim(string nameAnim) {
		nameAnimPlaing = nameAnim;
		anim.speed = 1f;
		anim.enabled = true;
		// The Animator state is the name plus the suffix; for example, hru with the default 2
		// plays state hru2 on layer 0 from its beginning.
		anim.Play(nameAnim + preffAnim, 0, 0);
		isPlaying = true;
	}

	void FixedUpdate() {
		if (!isPlaying) {
			startStardartAnim();
		}
	}

	public virtual void startStardartAnim() {
		// Countdowns advance only while nothing is playing, because FixedUpdate calls this only
		// then.
		waitMorganie--;
		waitStat--;
		waitUho1--;
		waitMenuNoga--;
		waitHru--;
		waitHruHru--;
		waitGlazaUp--;

		// On a tie, the earlier check wins: stat, then morgMenu, uho1, menuNoga, hru, hruhru, glazaUp.
		if (waitStat < 0) {
			playAnim(stat);
			return;
		}
		if (waitMorganie < 0) {
			playAnim(morgMenu);
			return;
		}
		if (waitUho1 < 0) {
			playAnim(uho1);
			return;
		}
		if (waitMenuNoga < 0) {
			playAnim(menuNoga);
			return;
		}
		if (waitHru < 0) {
			soundHru.play(.5f, false, false);
			playAnim(hru);
			return;
		}
		if (waitHruHru < 0) {
			soundHruHru.play(.5f, false, false);
			playAnim(hruhru);
			return;
		}
		if (waitGlazaUp < 0) {
			playAnim(glazaUp);
			return;
		}
	}
}
