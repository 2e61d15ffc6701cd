/*
 * Drives a piggy's idle and reaction animations through an Animator, using state names made of an
 * animation name plus preffAnim. Each idle animation has its own countdown. FixedUpdate, when
 * nothing is playing and nothing blocks it, waits out a short pause and then lets
 * startStardartAnim tick every countdown and play the first one that has expired. When a clip
 * ends, stopAnim resets that clip's countdown, and nameAnimPlaing is the shared state that
 * subclasses check to block requests.
 */
using UnityEngine;

public class ClassPiggyAnimation : ClassRopeObject {


	/// <summary>
	/// Static and set to true by every playAnim call, so the random first-animation chance in Start
	/// only applies before any piggy has animated.
	/// </summary>
	public static bool IsStartFirstAnim;

  //public
  public static string stat = "static";
  public static string morganie = "morganie";
  public static string uho1 = "uho1";
  public static string uho2 = "uho2";
  public static string hru = "hru";
  public static string hruhru = "hruhru";
  public static string uzhas = "uzhas";
  public static string uzhasGo = "uzhasGo";
  public static string ispugGo = "ispugGo";
  public static string ispug = "ispug";
  public static string ispugOver = "ispugOver";
  public static string eating = "eating";
  public static string radost = "radost";
  public static string bol = "bol";
  public static string krik = "krik";
  public static string lookUp = "lookUp";
  public static string draznit = "draznit";
  public static string glazaUp = "glazaUp";
  public static string no = "no";

  /// <summary>
  /// Appended to each state name, so "no" with preffAnim "2" plays the state "no2".
  /// </summary>
  public string preffAnim = string.Empty;
  [HideInInspector]
  public string nameAnimPlaing = string.Empty;



  public bool isNeedRadost;
  [HideInInspector]
  public bool isAnimIspugNow;

  private int waitHru;
  private int waitHruHru;
  private int waitUho1;
  private int waitUho2;
  private int waitStat;
  private int waitMorganie;
  private int waitLookUp;
  private int waitGlazaUp;

  public bool isNeedAnimLookUpIfRopeCreated;
  public bool isAnimLookUpGlazaFirst;

  public Animator anim;
  public bool isPlaying;
  bool isRadostWas;
  int timerAfterAmin;

  [HideInInspector]
  public bool isLockBaseAnim;
  [HideInInspector]
  public bool isDieStart;

  /// <summary>
  /// Hands out 0, 1, 2, 3 and then 0 again across successive piggies; the static value carries over
  /// between instances.
  /// </summary>
  static int NumID_ForWardRobe = 0;

  public int numID_ForWardRobe;

  public override void Start() {
    base.Start();
    audioSours = gameObject.AddComponent<AudioSource>();

    if (NumID_ForWardRobe > 3) {
      NumID_ForWardRobe = 0;
    }
    numID_ForWardRobe = NumID_ForWardRobe;
    NumID_ForWardRobe++;
    string nameWardrobe = PlayerPrefs.GetString(ClassIconSliderWardrobe.NAME_WARDROBE, ClassIconSliderWardrobe.DEFAULT);

    //------------МОИ СТАРЫЕ АНИМАЦИИ------



    waitStat = Random.Range(150, 250);
    waitUho1 = Random.Range(150, 250);
    waitUho2 = Random.Range(150, 250);
    waitMorganie = Random.Range(50, 150);
    waitHru = Random.Range(250, 450);
    waitLookUp = Random.Range(500, 1100);
    waitHruHru = Random.Range(100, 150);
    waitGlazaUp = Random.Range(200, 500);

    if (isAnimLookUpGlazaFirst) {
      waitGlazaUp = Random.Range(140, 200);
    }

    // Random.Range(1, 10) gives 1 to 9, so values 6 to 9 (4 in 9) schedule startFirstAnim after 2
    // seconds.
    if (!IsStartFirstAnim) {
      if (Random.Range(1, 10) > 5) {
        IsStartFirstAnim = true;
        Invoke("startFirstAnim", 2);
        return;
      }
    }


  }

  private void startFirstAnim() {
  }

  public void stopJustAnimation() {
    nameAnimPlaing = string.Empty;
    // Speed 0 freezes the Animator on its current frame instead of resetting it.
    anim.speed = 0;
    isPlaying = false;
    timerAfterAmin = 0;
    isAnimIspugNow = false;
  }

  public void stopAnim() {

    // Eating cannot be stopped until FixedUpdate has counted at least two steps of it.
    if (nameAnimPlaing == eating) {
      if (timerAnimEating < 2) {
        return;
      }
    }

    if (nameAnimPlaing != stat) {
      // An ear animation repeats instead of stopping when the roll is 7 to 9 out of 1 to 9.
      if (nameAnimPlaing == uho1 || nameAnimPlaing == uho2) {
        if (Random.Range(1, 10) > 6) {
          playAnim(nameAnimPlaing);
          return;
        }
      }
    }
    // The int overload excludes the upper bound, so this is always 1 and the next idle check runs
    // on the first free step.
    waitAfterAnim = Random.Range(1, 2);

    createPauseAnim(nameAnimPlaing);


    stopJustAnimation();
  }

  public virtual void createPauseAnim(string nameAnim) {
    // Resets only the countdown of the animation that just ended. The hruhru range (200 to 449)
    // and the glazaUp range (300 to 999) here differ from their starting ranges in Start.
    if (nameAnim == stat) {
      waitStat = Random.Range(150, 250);
    }
    if (nameAnim == uho1) {
      waitUho1 = Random.Range(150, 250);
    }
    if (nameAnim == uho2) {
      waitUho2 = Random.Range(150, 250);
    }
    if (nameAnim == morganie) {
      waitMorganie = Random.Range(50, 150);
    }
    if (nameAnim == hru) {
      waitHru = Random.Range(250, 450);
    }
    if (nameAnim == hruhru) {
      waitHruHru = Random.Range(200, 450);
    }
    if (nameAnim == lookUp) {
      waitLookUp = Random.Range(500, 1100);
    }
    if (nameAnim == glazaUp) {
      waitGlazaUp = Random.Range(300, 1000);
    }
  }

  /// <summary>
  /// With no Animator nothing happens. Otherwise the state restarts from normalized time 0 on layer
  /// 0, even if it is already playing.
  /// </summary>
  public void playAnim(string nameAnim) {
    if (anim == null)
      return;

    stopJustAnimation();

    anim.speed = 1;
    nameAnimPlaing = nameAnim;
    anim.enabled = true;
    anim.Play(nameAnim + preffAnim, 0, 0);
    isPlaying = true;

    IsStartFirstAnim = true;
    isAnimIspugNow = false;

    if (nameAnim == hru) {
      ClassSound.Play(soundHru, audioSours, 1, false);
    }
    if (nameAnim == hruhru) {
      ClassSound.Play(soundHruHru, audioSours, 1, false);
    }
    if (nameAnim == eating) {
      ClassSound.Play(soundEating, audioSours, 1, false);
    }
    if (nameAnim == draznit) {
      ClassSound.Play(soundDraznit, audioSours, 1, false);
    }
    if (nameAnim == radost) {
      ClassSound.Play(soundsRadost[Random.Range(0, soundsRadost.Length)], audioSours, 1, false);
    }
  }

  public AudioClip soundHru;
  public AudioClip soundHruHru;
  public AudioClip soundDraznit;
  public AudioClip soundBol;
  public AudioClip soundEating;
  public AudioClip[] soundsRadost;
  public AudioClip[] soundsEating;

  [HideInInspector]
  public AudioSource audioSours;

  private int waitAfterAnim;

  public int timerAnimEating = 0;


  public override void FixedUpdate() {
    base.FixedUpdate();
    // Counted before the lock and death checks, so the eating timer advances even when base
    // animations are blocked.
    if (nameAnimPlaing == eating) {
      timerAnimEating++;
    }

    if (isLockBaseAnim)
      return;

    if (isDieStart)
      return;

    if (nameAnimPlaing == uzhas)
      return;

    if (!isPlaying) {
      // isRadostWas allows the joy animation only once per piggy.
      if (isNeedRadost) {
        if (!isRadostWas) {
          print("1 ClassPiggyAnimation isNeedRadost==true - play");
          playAnim(radost);
          isRadostWas = true;
          isNeedRadost = false;
          print("2 ClassPiggyAnimation radost isPlaying = " + isPlaying);
          if (!isPlaying) {
            playAnim(radost);
          }
          print("3 ClassPiggyAnimation radost isPlaying = " + isPlaying);
          return;
        }
      }

      // stopJustAnimation resets timerAfterAmin to 0, and with waitAfterAnim at 1 the first
      // increment reaches 1, so idle selection starts on that same step.
      if (++timerAfterAmin < waitAfterAnim)
        return;

      startStardartAnim();
    }

  }

  /// <summary>
  /// Every countdown drops on every call, then the first expired one wins in this order: lookUp,
  /// stat, morganie, uho1, uho2, hru, hruhru, glazaUp. Countdowns are reset only when their own
  /// animation stops, so an expired lower-priority one stays negative and plays right after the
  /// higher one finishes. For example, if waitStat and waitHru both go negative on one call, stat
  /// plays first and hru plays on the next free step.
  /// </summary>
  public virtual void startStardartAnim() {
    
    waitMorganie--;
    waitStat--;
    waitUho1--;
    waitUho2--;
    waitHru--;
    waitHruHru--;
    waitLookUp--;
    waitGlazaUp--;
    if (waitLookUp < 0) {
      playAnim(lookUp);
      return;
    }
    if (waitStat < 0) {
      playAnim(stat);
      return;
    }
    if (waitMorganie < 0) {
      playAnim(morganie);
      return;
    }
    if (waitUho1 < 0) {
      playAnim(uho1);
      return;
    }
    if (waitUho2 < 0) {
      playAnim(uho2);
      return;
    }
    if (waitHru < 0) {
      playAnim(hru);
      return;
    }
    if (waitHruHru < 0) {
      playAnim(hruhru);
      return;
    }
    if (waitGlazaUp < 0) {
      playAnim(glazaUp);
      return;
    }

  }


	/// <summary>
	/// For example, frame 31 of a 30 fps clip that is 2 seconds long gives 30 / 30 / 2 = 0.5. The
	/// clip is looked up by nameAnim without preffAnim.
	/// </summary>
	public void gotoAndPlay(string nameAnim, int numFrame) {
		float lenghtAnim = getAnimLengh(nameAnim);
		AnimationClip clip = System.Array.Find(anim.runtimeAnimatorController.animationClips, c => c.name == nameAnim);
		float frameRate = clip != null ? clip.frameRate : 0;
		// Converts a frame number into normalized time: the frame's time in seconds over the clip
		// length.
		float normProgress = (numFrame - 1) / frameRate / lenghtAnim;
		anim.Play(nameAnim, 0, normProgress);

	}

	/// <summary>
	/// Returns the length of the last clip with a matching name, or 0 if no clip has that name.
	/// </summary>
	public float getAnimLengh(string nameAnim) {
		RuntimeAnimatorController ac = anim.runtimeAnimatorController;    //Get Animator controller
		float retL = 0;
    for (int i = 0; i < ac.animationClips.Length; i++)                 //For all animations
        if (ac.animationClips[i].name == nameAnim)        //If it has the same name as your clip
        {
      retL = ac.animationClips[i].length;
		}

		return retL;
	}


  public static void ClearStaticVar() {
  }
}
