/*
 * An end point for ropes, registered in the static ArrRopeObjects. ClassRope calls
 * prepareBeforeCreateRope when a rope starts pulling, jointCreatedWithObj once joined and
 * prepareBeforeBreakRope on a cut; these keep the lists of joined objects and ropes, and the
 * prisoska child stays shown while any rope remains. Selection and release are forwarded to
 * ClassControlRopes, and while pulled the body's speed is capped.
 */
using UnityEngine;
using System.Collections;

public class ClassRopeObject : ClassMouseSelectedObjects {

	public static System.Collections.ArrayList ArrRopeObjects = new System.Collections.ArrayList();

	public Vector3 posForRope;

	public bool isHasRope = false;
	public bool isNoForRope = false;


	[HideInInspector] public GameObject prisoska;
	[HideInInspector] public bool isAvailableToBeSecond;

	public bool isPrisoskaCenterForDyrka = true;

	ClassFlash flash;
	private static int Id = 0;
	public int idd;

	/// <summary>
	/// Scales the distance at which ClassRope stops pulling toward this object.
	/// </summary>
	public float k_HalfDistToMe = 1;

	public float linearDragBeforeJoint = 0;
	/// <summary>
	/// Speed cap while pulled by a rope; zero or less turns it off.
	/// </summary>
	public float limitVelocityRopeMove = 4;

	bool isMoveByRope = false;
	
	public bool isNoJointRopeWithIsNo = false;

	
	public System.Collections.ArrayList arrObjectsJoinsWithMe = new System.Collections.ArrayList();	
	public System.Collections.ArrayList arrRopes = new System.Collections.ArrayList();

	ClassRope ropeLookingOnMe = null;
	bool isLookingOnRopeWhatLookingOnMe = false;
	
	public override void Start() {
		base.Start();

		Id++;
		idd = Id;

		// Objects with isNoForRope skip looking up the prisoska and flash children, so both stay
		// null.
		if (!isNoForRope) {
			prisoska = base.transform.FindChild("prisoska").gameObject;
			prisoska.SetActive(true);
			flash = base.transform.FindChild("flash").gameObject.GetComponent<ClassFlash>();
			flash.gameObject.SetActive(true);
			
			tryToHidePrisoska();
			flash.gameObject.SetActive(false);
		}

		ArrRopeObjects.Add(this);
	}

	public static void SetAvailableToBeSecondAll(bool value) {
		foreach (ClassRopeObject obj in ArrRopeObjects) {
			obj.setAvailableToBeSecond(value);
		}
	}

	public void setAvailableToBeSecond(bool isEnterInDyrka) {
		// Unchanged values return early, so the flash is only started or stopped on a change.
		if (isAvailableToBeSecond == isEnterInDyrka)
			return;

		if (isNoForRope)
			return;

		isAvailableToBeSecond = isEnterInDyrka;

		if (isEnterInDyrka) {
			flash.gameObject.SetActive (true);
			flash.startFlash();
		}
		else
			flash.stopFlash();
	}

	public virtual void prepareBeforeCreateRope() {
		isHasRope = true;

		linearDragBeforeJoint = body.drag;
		isMoveByRope = true;
		showPrisoska ();
	}

	public virtual void jointCreatedWithObj(ClassRopeObject jointObjWithMe, ClassRope rope) {
		arrObjectsJoinsWithMe.Add (jointObjWithMe);
		arrRopes.Add (rope);
		isMoveByRope = false;
	}

	public virtual void prepareBeforeBreakRope(ClassRopeObject jointObjWithMe, ClassRope rope) {
		arrObjectsJoinsWithMe.Remove(jointObjWithMe);
		arrRopes.Remove(rope);

		// One entry per joined rope is removed, so the prisoska hides only after the last rope is
		// gone.
		isHasRope = arrObjectsJoinsWithMe.Count > 0;

		isMoveByRope = false;

		tryToHidePrisoska ();
	}

	public Vector3 getPosForRope() {
	
		if (prisoska != null)
			return prisoska.transform.position;
		return transform.position;
	}

	public void someRopeLookingToMe(ClassRope rope) {
		if (!isLookingOnRopeWhatLookingOnMe) {
			isLookingOnRopeWhatLookingOnMe = true;
			ropeLookingOnMe = rope;
			setLight();

			// Only one rope is watched at a time; the coroutine unlights this object once that
			// rope's potencialSecondObject, cleared on each linecast, points elsewhere.
			StartCoroutine(waitRopeLookingOnMe());
		}
	}

	IEnumerator waitRopeLookingOnMe() {
		while (ropeLookingOnMe.potencialSecondObject == this)
			yield return new WaitForEndOfFrame();

		setUnlight();
		isLookingOnRopeWhatLookingOnMe = false;
		ropeLookingOnMe = null;
	}

	public Vector3 getPosForDyrka() {
		if (prisoska == null)
			return transform.position;

		if (isPrisoskaCenterForDyrka)
			return prisoska.transform.position;
		
		return transform.position;
	}
	
	public Vector3 getAncorForJoint() {
		
		// Joint anchors are in the body's local space, so the prisoska's localPosition is used.
		if (prisoska != null)
		    return prisoska.transform.localPosition;
		return transform.localPosition;
	}

	public override void setSelect() {
		if (isNoForRope || ClassLevelController.IsGamePlayPause)
			return;
		base.setSelect ();
		
		showPrisoska();
		
		ClassControlRopes.ControlRopes.pressOnRopeObject (this);
	}

	public void setCancelRope() {
		if (isNoForRope)
			return;
		base.setUnselect();

		setAvailableToBeSecond (false);

		tryToHidePrisoska ();
	}

	/// <summary>
	/// Release goes to ClassControlRopes instead of the base; setCancelRope is the path that calls
	/// base.setUnselect.
	/// </summary>
	public override void setUnselect() {
		 ClassControlRopes.ControlRopes.ropeObjectUnselect (this);
	}

	public bool GetIsHitPoint(Vector2 point) {
		foreach (Collider2D collid in arrAreasMouseReact) {
			if (collid.OverlapPoint(point)) {
				return true;
			}
		}
		
		return false;
	}

	public void showPrisoska() {
		prisoska.SetActive(true);
	}
	
	public void tryToHidePrisoska() {
		if (!isHasRope) {
			prisoska.SetActive(false);
		}
	}


	public override void Update() {
		base.Update ();

		// Scales velocity down to the cap: with a limit of 4 and a speed of 8, kVel is 0.5 and the
		// speed becomes 4.
		if (isMoveByRope && limitVelocityRopeMove > 0 && (body.velocity.magnitude > limitVelocityRopeMove)) {
			float kVel = limitVelocityRopeMove / body.velocity.magnitude;
			body.velocity = body.velocity * kVel;
		}
	}

	public override void destroy ()
	{
		ArrRopeObjects.Remove (this);
		base.destroy ();
	}
}
