/*
 * Moves a platform with a SliderJoint2D motor and shows the arrow children for its vertical or
 * horizontal course. OnTriggerStay2D marks a hit for each touching non-trigger ClassMyObject other
 * than an acorn. FixedUpdate counts consecutive steps with a hit, and after more than four the
 * motor speed is negated so the platform reverses.
 */
using UnityEngine;

public class ClassAutoMovePlatform : ClassSimpleObject
{
	public SliderJoint2D sliderJoints;
	
	JointMotor2D motor;
	
	Vector2 deltaMousePos;
	
	public bool isVerticalCours;
	bool isVerticalLast;
	
	Vector2 startPosPlatform;

	int pauseTestLimit;
	bool isHit;
	
	public override void Start () {
		base.Start();
		// JointMotor2D is a struct, so this copy is edited and then written back to
		// sliderJoints.motor when the platform reverses.
		motor = sliderJoints.motor;
		
		startPosPlatform = transform.position;
		
		if( isVerticalCours ) {
			setVertical();
		}
		else {
			setHorizontal();
		}
	}
	
	void setVertical() {
		
		transform.FindChild("strelkaRight").gameObject.SetActive(false);
		transform.FindChild("strelkaLeft").gameObject.SetActive(false);
		
		transform.FindChild("strelkaUp").gameObject.SetActive(true);
		transform.FindChild("strelkaDown").gameObject.SetActive(true);
		
		isVerticalCours = true;
		isVerticalLast = true;
	}
	
	void setHorizontal() {
		
		transform.FindChild("strelkaRight").gameObject.SetActive(true);
		transform.FindChild("strelkaLeft").gameObject.SetActive(true);
		
		transform.FindChild("strelkaUp").gameObject.SetActive(false);
		transform.FindChild("strelkaDown").gameObject.SetActive(false);
		
		isVerticalCours = false;
		isVerticalLast = false;
	}

	public override void FixedUpdate () {
		base.FixedUpdate();
		
		if( isHit ) {
			pauseTestLimit ++;
		}
		else {
			pauseTestLimit = 0;
		}
		
		isHit = false;
	}
	
	void OnTriggerStay2D(Collider2D other) {
		if( other.isTrigger ) return;

		ClassMyObject myObj = other.gameObject.GetComponent<ClassMyObject>();
		if( myObj != null && !(myObj is ClassAcorn) ) {

			isHit = true;

			// Contact must last at least five physics steps; the counter is then cleared so the
			// next reversal needs another full run.
			if( pauseTestLimit > 4 ) {

				isHit = false;
				pauseTestLimit = 0;

				motor.motorSpeed = -motor.motorSpeed;
				sliderJoints.motor = motor;
			}
		}
	}
	
}
