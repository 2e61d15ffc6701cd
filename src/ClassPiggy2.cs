/*
 * A piggy variant that plays its animation states with the "2" suffix, keeps a ClassZapret that
 * follows it, and reacts to clicks with a refusal or a taunt. It also taunts by itself when an
 * idle countdown runs out.
 */
using UnityEngine;

public class ClassPiggy2 : ClassPiggy {
  private ClassSound soundNo;
  private int waitDraznit;
  static int countAnimNo = 0;

  public override void Start() {
		base.Start();
    soundNo = ClassSound.GetSoundByName("Sounds/Level/piggy/no");
    // The countdown drops by one on each startStardartAnim call, so a taunt comes after 2000 to
    // 3999 idle calls.
    waitDraznit = Random.Range(2000, 4000);

    preffAnim = "2";

    GameObject zapretPrefab = Instantiate(zapret);
    zapretObj = zapretPrefab.GetComponent<ClassZapret>();
    zapretObj.lookObj = gameObject;

  }

  public GameObject zapret;
  private ClassZapret zapretObj;

  /// <summary>
  /// Ignores clicks during pause, death, or any reaction animation, so a click only interrupts idle
  /// animations.
  /// </summary>
  public override void OnMouseDown() {
    if (isPause)
      return;
    if (isDieStart)
      return;
    if (nameAnimPlaing == uzhas) {
      return;
    }
    if (nameAnimPlaing == eating) {
      return;
    }
    if (nameAnimPlaing == radost) {
      return;
    }
    if (nameAnimPlaing == ispug) {
      return;
    }
    if (nameAnimPlaing == ispugGo) {
      return;
    }
    if (nameAnimPlaing == ispugOver) {
      return;
    }
    if (nameAnimPlaing == no) {
      return;
    }
    if (nameAnimPlaing == draznit) {
      return;
    }

    zapretObj.playAnimate();


    // countAnimNo is static, so the first three clicks on any ClassPiggy2 instance play "no".
    // After that, Random.Range(0, 10) gives 0 to 9, and values 5 to 9 (half the time) keep "no"
    // while the rest taunt.
    if (++countAnimNo < 4) {
      soundNo.play(2, false);
       playAnim(no);
    } else {
      if (Random.Range(0, 10) >= 5) {
        soundNo.play(2, false);
        playAnim(no);
      } else {
        ClassSound.Play(soundDraznit, audioSours, 1, false);
        playAnim(draznit);
      }
    }
  }

  public override void createPauseAnim(string nameAnim) {
    base.createPauseAnim(nameAnim);
    // The taunt countdown is reset only when a taunt ends, not when other animations stop.
    if (nameAnim == draznit) {
      waitDraznit = Random.Range(2000, 4000);
    }
  }

  public override void startStardartAnim() {
    base.startStardartAnim();

    waitDraznit--;

    if (waitDraznit < 0) {
      playAnim(draznit);
      return;
    }
  }


}
