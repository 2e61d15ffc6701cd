/*
 * Controls a piggy character: it registers in a static list, selects acorns within 0.6 units,
 * plays fright animations when it moves fast, and can cap its speed. It dies by leaving the screen
 * or by touching a "ship"-tagged object, and each death posts PIGGY_DIED. The static helpers act
 * on every registered piggy, and nameAnimPlaing together with isDieStart decide which animation
 * requests are ignored.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ClassPiggy : ClassPiggyAnimation
{

	/// <summary>
	/// Piggies are added in Start and removed only in destroy, so StartAllRadost and SetUzhasAll
	/// reach each piggy that has started and is not yet destroyed.
	/// </summary>
	public static ArrayList ArrClassPiggy = new ArrayList();

  public float limitVelocity;
  public bool isAlowAnimIspug = true;
  public float minSpeedForIspug = 5.5f;
  public bool isStopIfWin;
  public bool isPutToSleepFirst = true;

  private float angularDragBeforeJoint;

  public static string PIGGY_DIED = "PIGGY_DIED";
  public static string PIGGY_SELECTED = "PIGGY_SELECTED";

  public override void Start() {
    base.Start();


		ArrClassPiggy.Add(this);

    if (isPutToSleepFirst) {
      StartCoroutine(firstFrame());
    }
  }

  private IEnumerator firstFrame() {
    // Sleep is called on each of the first two fixed steps rather than once, so the body is still
    // asleep if contacts wake it after the first call.
    for (int i = 0; i < 2; i++) {
      body.Sleep();
      yield return new WaitForFixedUpdate();
    }
  }

  public override void setSelect() {
    base.setSelect();
    NotificationCenter.getI.postNotification(PIGGY_SELECTED, this);
  }

  public void setAcornNear(ClassAcorn acorn) {
    if (isDieStart)
      return;

    if (nameAnimPlaing == uzhas) {
      return;
    }
    // Resetting the timer means stopAnim will not end eating until FixedUpdate has counted two
    // steps of it.
    timerAnimEating = 0;
    playAnim(eating);
  }

  public void rotMaxOpen() {
  }

  public void stopEating() {
    stopAnim();
  }
    



	/// <summary>
	/// Plays uzhasGo but keeps the recorded name as uzhas, so every check against uzhas keeps
	/// blocking other animations.
	/// </summary>
	public void animUzhasOver() {
		playAnim(uzhasGo);
		nameAnimPlaing = uzhas;

	}

	public void animBolOver() {
		playAnim(krik);
	}
  public void startAnimKrik() {
    ClassSound.Play(soundBol, audioSours, 0.35f, false);
  }

	/// <summary>
	/// Chooses ispugGo when a fright could start right now and ispugOver otherwise; both branches
	/// skip eating, joy, horror and dying, and they set isAnimIspugNow so FixedUpdate does not
	/// restart ispug.
	/// </summary>
	public void testAnimIspugOver() {
		if (testAnimIspugStart()) {
			if (nameAnimPlaing == eating) {
				return;
			}
			if (nameAnimPlaing == radost) {
				return;
			}
			if (nameAnimPlaing == uzhas) {
				return;
			}

			if (isDieStart)
				return;

			playAnim(ispugGo);
      isAnimIspugNow = true;
    } else {
			if (nameAnimPlaing == eating) {
				return;
			}
			if (nameAnimPlaing == radost) {
				return;
			}
			if (nameAnimPlaing == uzhas) {
				return;
			}
			if (isDieStart)
				return;

			playAnim(ispugOver);
      isAnimIspugNow = true;
    }
	}

	/// <summary>
	/// Allows a fright only when it is enabled, none is running, and the piggy is not eating,
	/// joyful, horrified or dying.
	/// </summary>
	private bool testAnimIspugStart() {
    if (!isAlowAnimIspug)
      return false;

    if (isAnimIspugNow)
			return false;

		if (nameAnimPlaing == eating) {
			return false;
		}
    if (nameAnimPlaing == radost) {
      return false;
    }

    if (isDieStart)
      return false;

    if (nameAnimPlaing == uzhas) {
			return false;
		}
    // The comparison is strict: with minSpeedForIspug 5.5, a speed of 6 starts a fright and a
    // speed of exactly 5.5 does not.
    return (body.velocity.magnitude > minSpeedForIspug);
  }

	public static void StartAllRadost() {
    foreach(ClassPiggy piggy in ArrClassPiggy) {
      piggy.startRadost();
    }
	}


  private void startRadost() {
    // The flag is picked up by ClassPiggyAnimation.FixedUpdate the next time no animation is
    // playing.
    isNeedRadost = true;
    if (isStopIfWin) {
      body.isKinematic = true;
    }
  }

  public override void prepareBeforeCreateRope() {
    base.prepareBeforeCreateRope();
    // Saves the drag before raising it to 2 while the piggy is on a rope, and
    // prepareBeforeBreakRope restores the saved value, so a break with no earlier create restores
    // the field's default of 0.
    angularDragBeforeJoint = body.angularDrag;
    body.angularDrag = 2;
    if (isNeedAnimLookUpIfRopeCreated) {
      playAnim(lookUp);
      isNeedAnimLookUpIfRopeCreated = false;
    }
  }

  public override void prepareBeforeBreakRope(ClassRopeObject jointObjWithMe, ClassRope rope) {
    base.prepareBeforeBreakRope(jointObjWithMe, rope);
    body.angularDrag = angularDragBeforeJoint;
  }

  public override bool testOutScreen() {
    if (base.testOutScreen()) {
      // An off-screen piggy is made kinematic so it stops moving, screams, and is marked dead.
      isLive = true;
      body.isKinematic = true;
      startAnimKrik();
      startDie();
      return true;
    }
    return false;
  }

	/// <summary>
	/// Runs every unpaused fixed step, so a resting acorn within 0.6 units gets setSelected again
	/// on each step until it starts flying.
	/// </summary>
	private void testIsNearAcorn() {
		foreach (ClassAcorn acorn in ClassAcorn.ArrAcorns) {
			if (!acorn.isFlying) {
				if (Vector2.Distance(transform.position, acorn.transform.position) < 0.6f) {
					acorn.setSelected(this);
				}
			}
		}
	}



	public override void destroy() {
    ArrClassPiggy.Remove(this);
    base.destroy();
	}

	public static void SetUzhasAll() {
    foreach(ClassPiggy piggy in ArrClassPiggy) {
      if (!piggy.isDieStart)
        piggy.playAnim(uzhas);
    }
	}


	//-------------от столкновений----------------
	public virtual void OnCollisionEnter2D(Collision2D collision) {
		// Only the first contact with a ship counts, because startDieFromKolls sets isOnShip.
		if (!isOnShip)
			if (collision.gameObject.tag == "ship") {
      startDieFromKolls(collision);
    }
	}

  bool isOnShip = false;

  /// <summary>
  /// When there is a collision, a FixedJoint2D glues the piggy to the ship's body so it moves with
  /// the ship; without one, the piggy is made kinematic instead.
  /// </summary>
  private void startDieFromKolls(Collision2D collision = null) {
    if (!isOnShip) {
      isOnShip = true;
      if (collision != null) {
        FixedJoint2D fixedJoint = gameObject.AddComponent<FixedJoint2D>();
        fixedJoint.connectedBody = collision.gameObject.GetComponent<Rigidbody2D>();
      } else {
        body.isKinematic = true;
      }
      StartCoroutine(waitBol());
    }

  }

  private IEnumerator waitBol() {
    // Waits one fixed step before the pain animation and the death notice.
    yield return new WaitForFixedUpdate();
    playAnim(bol);
    startDie();
  }

  public override void FixedUpdate() {
		base.FixedUpdate();
    if (isDieStart)
      return;

		if (!ClassLevelController.IsGamePlayPause)
			testIsNearAcorn();

		// Plays ispug on the step where the speed first exceeds the threshold; isAnimIspugNow then
		// holds it off on later steps.
		if (testAnimIspugStart()) {
			playAnim(ispug);
      isAnimIspugNow = true;
    }

    // Scales the velocity back to the cap. With a limit of 4 and a speed of 8, koof is 0.5 and the
    // speed becomes 4; a limit of zero or less turns the cap off.
    if (limitVelocity > 0) {
      if (body.velocity.magnitude > limitVelocity) {
        float koof = limitVelocity / body.velocity.magnitude;
        body.velocity = body.velocity * koof;
      }
    }
	}

	private void startDie() {
    // Once isDieStart is set, FixedUpdate here and most animation paths stop reacting.
    isDieStart = true;
    NotificationCenter.getI.postNotification(PIGGY_DIED, this);

  }

}
