/*
 * Turns a hinged platform when the player drags around this object: while selected, each frame's
 * change in pointer angle around the object sets the hinge motor speed, and the object is rotated
 * to follow the connected body. Releasing the mouse zeroes the motor and stops the sound.
 */
using UnityEngine;

public class ClassRotateVentil : ClassMouseSelectedObjects {
	private HingeJoint2D joint;
	private GameObject rotatePlatform;
	private JointMotor2D motor;
	public float koefMotorSpeed;
	int pauseSelect;
	int pauseSoundOn = 8;

	ClassSound soundOn;
	/// <summary>
	/// This lies outside the -180 to 180 range of Atan2, so the first delta is about -9999 and
	/// fails the size check unless koefMotorSpeed exceeds about 196.
	/// </summary>
	float oldAngle = 9999f;

	private float oldDelta;

	private float eulerAngles;

	public override void Start() {
		base.Start();
		soundOn = ClassSound.GetSoundByName("Sounds/Level/Objects/mRotate");
		joint = GetComponent<HingeJoint2D>();
		rotatePlatform = joint.connectedBody.gameObject;

		motor = joint.motor;
		motor.motorSpeed = 0f;
		joint.motor = motor;
	}

	public override void setSelect() {
		base.setSelect();
		pauseSelect = 0;
		rotatePlatform.GetComponent<Rigidbody2D>().isKinematic = false;
	}

	override public void OnMouseUp() {
		base.OnMouseUp();
		setUnselect();

		motor.motorSpeed = 0;
		joint.motor = motor;
		soundOn.stop();
	}

	public override void Update() {

		base.FixedUpdate();
		if (isSelected) {
			// setSelect resets the counter, so the first two frames of each drag are skipped.
			if (++pauseSelect > 2) {
				Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				Vector3 dir = (mousePosition - transform.position).normalized;
				float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;

				float deltaRotation = angle - oldAngle;
				// This also drops the jump from 179 to -179 degrees (a delta of -358) while
				// koefMotorSpeed is at most about 7.16.
				if (Mathf.Abs(deltaRotation) < 50f * koefMotorSpeed) {
					motor.motorSpeed = deltaRotation * koefMotorSpeed;
					joint.motor = motor;
					if (deltaRotation != 0) {
						transform.rotation = Quaternion.AngleAxis(rotatePlatform.transform.eulerAngles.z * 15f * koefMotorSpeed, Vector3.forward);
						if (Mathf.Abs(transform.eulerAngles.z - eulerAngles) > 2f && Mathf.Abs(deltaRotation - oldDelta) != 0) {
							// The counter starts at 8, so the first qualifying change plays at
							// once; after that, 9 more are needed.
							if (++pauseSoundOn > 8) {
								soundOn.play(.5f, false, false);
								pauseSoundOn = 0;
							}
						}
						oldDelta = deltaRotation;
						eulerAngles = transform.eulerAngles.z;
					}
				}

				oldAngle = angle;
			}
		}
	}
}
