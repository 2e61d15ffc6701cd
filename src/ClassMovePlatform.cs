/*
 * Moves a slider-jointed platform after the mouse while it is selected. setSelect sets the joint
 * axis (90 for vertical, 180 for horizontal) and records the cursor offset; Update turns the
 * cursor's distance along that axis into a signed motor speed each frame; OnMouseUp or a game
 * pause zeroes the motor. Drag and collision sounds are limited by a flag and a frame counter.
 */
using UnityEngine;

public class ClassMovePlatform : ClassMouseSelectedObjects
{
	public SliderJoint2D sliderJoints;
	JointMotor2D motor;
	/// <summary>
	/// Cursor offset from the platform at selection, so the grabbed point is what follows the
	/// cursor.
	/// </summary>
	Vector2 deltaMousePos;
	public bool isVerticalCours;
	bool isVerticalLast;
	
	ClassSound soundOn;
	ClassSound soundCollider;

	bool isSoundWas;
	/// <summary>
	/// Counts selected frames since the last collision sound; another needs more than 15.
	/// </summary>
	int pauseSoundCollider;
	float lastMotorCours;
	
	public override void Start() {
		base.Start();
		
		soundOn = ClassSound.GetSoundByName("Sounds/Level/Objects/mDrag");
		soundCollider = ClassSound.GetSoundByName ("Sounds/Level/Objects/mMetalStone");

		motor = sliderJoints.motor;

		if (isVerticalCours)
			setVertical();
		else 
			setHorizontal();
	}

	void setVertical() {
		isVerticalCours = true;
		isVerticalLast = isVerticalCours;
	}

	void setHorizontal() {
		isVerticalCours = false;
		isVerticalLast = isVerticalCours;
	}

	public override void setSelect() {
		base.setSelect ();
		isSoundWas = false;

		if (isVerticalCours)
			sliderJoints.angle = 90;
		else
			sliderJoints.angle = 180;
		
		Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		deltaMousePos = new Vector2 (mousePos.x - transform.position.x,
			mousePos.y - transform.position.y);
	}

	public override void OnMouseUp() {
		base.setUnselect ();
		// JointMotor2D is a struct, so the changed copy must be assigned back to the joint to take
		// effect.
		motor.motorSpeed = 0;
		sliderJoints.motor = motor;

		isSoundWas = false;
	}
	
	// Update is called once per frame
	public override void Update ()
	{
		base.Update();

		if (isSelected) {
			if (ClassLevelController.IsGamePlayPause) {
				OnMouseUp();
				return;
			}
			
			pauseSoundCollider++;
			Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

			Vector2 curPos = new Vector2(transform.position.x + deltaMousePos.x,
				transform.position.y + deltaMousePos.y);

			int sign = 1;

			if (isVerticalCours) {
				if (mousePos.y > curPos.y) 
					sign = -1;
			} else {
				if (mousePos.x < curPos.x) {
					sign = -1;
				}
			}

			// Speed is ten times the gap along the active axis, capped at 130: a 5 unit gap gives
			// 50, a 20 unit gap gives 130.
			float distMouseFromPos = Mathf.Abs(mousePos.x - curPos.x) * 10;
			if (isVerticalCours)
				distMouseFromPos = Mathf.Abs(mousePos.y - curPos.y) * 10;

			float motorSpeed = distMouseFromPos;
			if (distMouseFromPos < 0.01f)
				motorSpeed = 0;

			if (distMouseFromPos > 130)
				motorSpeed = 130;

			motor.motorSpeed = motorSpeed  * sign;
			sliderJoints.motor = motor;

			// A reversal or a stop re-arms the drag sound, which then plays once speed exceeds 2.
			if ((motor.motorSpeed > 0 && lastMotorCours < 0)
				|| (motor.motorSpeed < 0 && lastMotorCours > 0)
				|| (motor.motorSpeed == 0))
				isSoundWas = false;

			if (!isSoundWas && motorSpeed > 2) {
				soundOn.play(0.5f);
				isSoundWas = true;
			}
			lastMotorCours = motor.motorSpeed;
		}

		// isVerticalCours is public and can change at runtime; this only resyncs isVerticalLast,
		// and the joint angle follows on the next setSelect.
		if (isVerticalCours != isVerticalLast) {
			if (isVerticalCours) {
				setVertical();
			} else
				setHorizontal();
		}
	}

	void OnCollisionEnter2D(Collision2D coll) {
		Rigidbody2D bodyPlatforma = coll.gameObject.GetComponent<Rigidbody2D>();

		// Only kinematic bodies make the collision sound, and hidden ClassPlatformLimit objects
		// make none.
		if (bodyPlatforma == null || (!bodyPlatforma.isKinematic))
			return;
		if (pauseSoundCollider > 15) {
			ClassPlatformLimit limit = coll.gameObject.GetComponent<ClassPlatformLimit>();

			if (limit != null && !limit.isVisible)
				return;
			soundCollider.play (0.7f);
			pauseSoundCollider = 0;
		}
	}
}
