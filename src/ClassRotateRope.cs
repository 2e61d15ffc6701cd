/*
 * Runs a handle that the player rotates by dragging with the mouse. While it is selected, each
 * small change in angle winds or unwinds the distance joints of every rope on ropeObject and
 * slides the alterRope graphic, as long as the total turned stays within limits. A rotation sound
 * plays on a throttled schedule, and setCreateRope and setBreakRope switch whether the handle can
 * be selected and whether alterRope is shown.
 */
using UnityEngine;

public class ClassRotateRope : ClassMouseSelectedObjects {

	private Vector2 startRopePos;

	int pauseSelect;

	public GameObject alterRope;
	public ClassRopeObject ropeObject;
	/// <summary>
	/// Limits on the total turned angle in degrees: x is the upper bound (1700) and y is the lower
	/// bound (-1100).
	/// </summary>
	public Vector2 limitDistanceGo = new Vector2(1700, -1100);

	/// <summary>
	/// Starting at float.MaxValue makes the first difference huge, so it is rejected and only
	/// records a baseline angle.
	/// </summary>
	float oldAngle = float.MaxValue;
	float distanceGo;

  private ClassSound soundOn;
  private int pauseSoundOn = 10;

	private bool isVisibleLeft = true;
	private bool isVisibleRight = true;

	public override void Start() {
		base.Start();

    soundOn = ClassSound.GetSoundByName("Sounds/Level/Objects/mRotate");

		startRopePos = alterRope.transform.localPosition;
		testRopePosition(alterRope.transform.localPosition);
		setBreakRope();
		}


  public override void setSelect() {
    base.setSelect();
    print("ClassRotateRope setSelect ");
    // Restarting this count skips the first two frames after selection before the mouse is
    // tracked.
    pauseSelect = 0;
  }

  public void setCreateRope() {
    isNoForeSelect = false;
		alterRope.SetActive(true);
	}

	public void setBreakRope() {
		print("ClassRotateRope setBreakRope ");
		isNoForeSelect = true;
		alterRope.SetActive(false);
	}




  public override void OnMouseUp() {
    base.OnMouseUp();
    setUnselect();
  }

  public override void Update() {
    base.FixedUpdate();
    if (ClassLevelController.IsGamePlayPause) {
      return;
    }
    if (isSelected) {

      if (++pauseSelect > 2) {
        Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        Vector3 dir = (mousePosition - transform.position).normalized;
        float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;

        // The difference in degrees since the last tracked frame. Atan2 wraps at ±180, so going
        // from 170 to -175 gives -345, which the check below rejects while oldAngle still updates.
        float speed = angle - oldAngle;
        

        if (Mathf.Abs(speed) < 50) {
          if (speed != 0) {
            float newDistanceGo = distanceGo + speed;
            if (newDistanceGo < limitDistanceGo.x) {
              if (newDistanceGo > limitDistanceGo.y) {
                // The rotation is applied only inside the limits, so at a limit the handle stops
                // turning.
                distanceGo = newDistanceGo;
              
                transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);

                Vector2 ropePos = alterRope.transform.localPosition;
                // Each degree moves the graphic 0.001 units left, so a speed of 10 gives -0.01.
                alterRope.transform.localPosition = new Vector2(ropePos.x - speed * 0.001f, ropePos.y);
                testRopePosition(alterRope.transform.localPosition);
                moveJointRope(speed);
              }
            }
          }
        }
        oldAngle = angle;
      }

    }
    
  }

  private void moveJointRope(float speed) {
    foreach (ClassRope rope in ropeObject.arrRopes) {
      rope.addToDistanceJoint(speed * 0.001f);
    }
    // The counter starts at 10, so the first movement plays the sound, and after that it plays on
    // every ninth movement.
    if (++pauseSoundOn > 8) {
      soundOn.play(0.5f);
      pauseSoundOn = 0;
    }
  }

	/// <summary>
	/// Snaps alterRope back to its start when it has drifted more than 0.6 from it, and moves any
	/// negative x to 0.6. It then hides the left pieces below x 0.557 and the right piece above
	/// 0.3; at x 0.4 both are hidden. The flags keep SetActive from being called again when nothing
	/// changes.
	/// </summary>
	private void testRopePosition(Vector2 pos) {
		float res = pos.x - startRopePos.x;
		if (Mathf.Abs(res) > 0.6f) {
      alterRope.transform.localPosition = startRopePos;
		} else {
			if (pos.x < 0) {
        alterRope.transform.localPosition = new Vector2(0.6f, pos.y);
			}
		}
		
		if (alterRope.transform.localPosition.x < 0.557f) {
			if (isVisibleLeft == true) {
				alterRope.transform.FindChild("left0").gameObject.SetActive(false);
				alterRope.transform.FindChild("left1").gameObject.SetActive(false);
				isVisibleLeft = false;
			}
		}
    else {
			if (isVisibleLeft == false) {
        alterRope.transform.FindChild("left0").gameObject.SetActive(true);
        alterRope.transform.FindChild("left1").gameObject.SetActive(true);
        isVisibleLeft = true;
			}
		} 
		if (alterRope.transform.localPosition.x > 0.3f) {
			if (isVisibleRight == true) {
				alterRope.transform.FindChild("right0").gameObject.SetActive(false);
				isVisibleRight = false;
			}
		} 
    else {
			if (isVisibleRight == false) {
        alterRope.transform.FindChild("right0").gameObject.SetActive(true);
        isVisibleRight = true;
			}
		}
	}

}
