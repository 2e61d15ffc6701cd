/*
 * Draws a rope as a chain of alternating link sprites from this object and ties two
 * ClassRopeObjects with a DistanceJoint2D. initWithOneObject aims the rope at the held mouse,
 * stopping at obstacles or snapping to a possible second object, and on release cancels or starts
 * pulling; the other init methods supply the second object directly. Pulling applies impulses
 * until the objects are close, then the joint is made and registered with both ends, while
 * testChangeWidthRope keeps the visible links matched to the distance.
 */
using UnityEngine;
using System.Collections;

public class ClassRope : MonoBehaviour {

	public static string ROPE_STARTED = "ROPE_STARTED";
	public static string INIT_WITH_ONE_OBJECT = "INIT_WITH_ONE_OBJECT";
	public static string INIT_WITH_TWO_OBJECT = "INIT_WITH_TWO_OBJECT";
	public static string CANCEL_WITH_ONE_OBJECT = "CANCEL_WITH_ONE_OBJECT";


	public static System.Collections.ArrayList ArrRopes = new System.Collections.ArrayList();
	public static bool IsRopeStrained = false;
	private static int ID = 0;
	int idd;

	/// <summary>
	/// Visible links in creation order; testChangeWidthRope hides and restores from its end.
	/// </summary>
	private System.Collections.ArrayList arrLinks = new System.Collections.ArrayList(); 
	private System.Collections.ArrayList arrAllLinks = new System.Collections.ArrayList(); 
	/// <summary>
	/// Hidden links; the last entry is the next to be restored.
	/// </summary>
	private System.Collections.ArrayList arrUnvisibleLinks = new System.Collections.ArrayList(); 
	
	[HideInInspector] public ClassRopeObject firstObject;
	[HideInInspector] public ClassRopeObject potencialSecondObject;
	[HideInInspector] public ClassRopeObject secondObject;

	[HideInInspector] public DistanceJoint2D joint;

	public GameObject link1;
	public GameObject link2;

	public GameObject prisoska;

	/// <summary>
	/// Step between link centres, 1.5 times the sprite's half-width, so neighbouring sprites
	/// overlap.
	/// </summary>
	float widhtLink;
	float widthRope;

	float startDist;
	float halfDistToSecondObj;

	/// <summary>
	/// Red channel of the last color set; testChangeLinksColor compares it with 1 and 255 so its
	/// sound plays only when the found or lost state changes.
	/// </summary>
	float colorLinks = 0;

    bool isLive = true;

	bool isRopeCreated;
    bool isTwoObjectDefined;

	Vector2 endLookingPosition;

	float lastDist = float.MaxValue;

	[HideInInspector] public bool isWasSecondInit;


	void Start() {
		ArrRopes.Add(this);
		idd = ID++;
	}

	public AudioClip soundPotencialFind;
	public AudioClip soundPotencialLose;
	public AudioClip soundRopeCut;

	public void initWithTwoObject(ClassRopeObject firstObj, ClassRopeObject secondObj, bool isNeedMoveBefore) {
		this.firstObject = firstObj;
		this.secondObject = secondObj;
		
		startDist = getDistToSecondObj();

		IsRopeStrained = false;
		isTwoObjectDefined = true;

		link1.GetComponent<SpriteRenderer>().enabled = false;
		link2.GetComponent<SpriteRenderer>().enabled = false;
		prisoska.SetActive(false);

		widhtLink = link1.GetComponent<SpriteRenderer>().bounds.extents.x * 1.5f;
		float dist = getDistToSecondObj() * ClassControlRopes.ControlRopes.kToLenghtRope;

		// dist already holds kToLenghtRope, so createLinks does not apply it again.
		createLinks(dist, false);
		
		firstObject.prepareBeforeCreateRope (); 
		secondObject.prepareBeforeCreateRope ();
			
		if (isNeedMoveBefore) {
			StartCoroutine (moveRopeByImpuls ());
			NotificationCenter.getI.postNotification (ROPE_STARTED, this);
		}
		else {
			createJoint ();
			ropeHasCreated ();
		}
		print ("ClassRopeinit WithTwoObject!");
    }
	
	ClassSound soundLinkBegin;

	public void initWithSecond(ClassRopeObject secondObj) {
		print ("ClassRope initWithSecond");

		this.secondObject = secondObj;

		isTwoObjectDefined = true;

		prisoska.SetActive(false);

		firstObject.prepareBeforeCreateRope();
		secondObject.prepareBeforeCreateRope();

		// Setting potencialSecondObject first makes testChangeLinksColor take its found branch.
		potencialSecondObject = secondObject;
		testChangeLinksColor();
		StartCoroutine (moveRopeByImpuls ());
		NotificationCenter.getI.postNotification (ROPE_STARTED, this);
		NotificationCenter.getI.postNotification (INIT_WITH_TWO_OBJECT, this);
	}

	public void initWithOneObject(ClassRopeObject obj) {
		ClassSound.Play ("Sounds/Level/Rope/ropeJointOneObj");

		firstObject = obj;

		link1.GetComponent<SpriteRenderer>().enabled = false;
		link2.GetComponent<SpriteRenderer>().enabled = false;
		
		widhtLink = link1.GetComponent<SpriteRenderer>().bounds.extents.x * 1.5f;
		
		StartCoroutine(lookRopeToMouse());
		NotificationCenter.getI.postNotification (INIT_WITH_ONE_OBJECT, this);
	}

	IEnumerator lookRopeToMouse() {
		endLookingPosition = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		float dist = Vector2.Distance (transform.position, endLookingPosition);
		// Links are made for three times the reach; the aim is clamped to RadiusDyrka below, and
		// testChangeWidthRope hides the surplus.
		createLinks (ClassDyrka.RadiusDyrka*3, false);
		setLinksColor (new Color(255, 255, 255));

		// Runs once per physics step while the left button is held; during a pause the aim is
		// frozen but the loop keeps waiting.
		while (Input.GetMouseButton (0)) {
			if (!ClassLevelController.IsGamePlayPause) {
				endLookingPosition = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				dist = Vector2.Distance (transform.position, endLookingPosition);
				if (dist > ClassDyrka.RadiusDyrka) {
					dist = ClassDyrka.RadiusDyrka;
					endLookingPosition = ClassMath.getPointOnSegment (transform.position, endLookingPosition, dist);
				}
				
				dist = correctDistWithHitObjects (dist);
				testChangeWidthRope (dist);

				rotateRope (transform.position, endLookingPosition);
				prisoska.transform.position = endLookingPosition;

				testChangeLinksColor ();
			}
			
			yield return new WaitForFixedUpdate ();
		}

		// On release a found object is used unless both it and the first object set
		// isNoJointRopeWithIsNo; with no found object the rope is cancelled.
		if (potencialSecondObject != null) {
			if (potencialSecondObject.isNoJointRopeWithIsNo && firstObject.isNoJointRopeWithIsNo) {
				print (1);
				ClassControlRopes.ControlRopes.ropeWithOneObjectCancel ();
			} else {
				print (2);
				prisoska.SetActive (false);
				
				isTwoObjectDefined = true;
				secondObject = potencialSecondObject;
				
				firstObject.prepareBeforeCreateRope ();
				secondObject.prepareBeforeCreateRope ();
				
				ClassControlRopes.ControlRopes.ropeOver(secondObject);

				soundLinkBegin = ClassSound.Play ("Sounds/Level/Rope/arm_begin", 0.25f, false);
				StartCoroutine (moveRopeByImpuls ());
				NotificationCenter.getI.postNotification (ROPE_STARTED, this);
			}
		} else {
			
			if (firstObject.GetIsHitPoint(endLookingPosition)) {
				print ("отпустили прям на первом объекте");
				ClassControlRopes.ControlRopes.ropeWithOneObjectCancel();
			} else {
				print ("отпустили не на первом объекте");
				ClassControlRopes.ControlRopes.ropeWithOneObjectCancel();
			}
			NotificationCenter.getI.postNotification (CANCEL_WITH_ONE_OBJECT, this);
		}
	}

	void testChangeLinksColor() {
		if (potencialSecondObject != null) {
			if (colorLinks != 1) {
				setLinksColor(new Color(1, 1, 1));
				ClassSound.Play("Sounds/Level/Rope/potencialSecondObjectFind");
			}
		} else {
			if (colorLinks != 255) {
				setLinksColor(new Color(255, 255, 255));
				ClassSound.Play("Sounds/Level/Rope/potencialSecondObjectLoose");
			}
		}
	}

	/// <summary>
	/// Walks the linecast hits in array order and returns the distance to the first that stops the
	/// rope, moving endLookingPosition there; potencialSecondObject is cleared first and set only
	/// on a snap. The first object, prisoska objects, triggers other than areaMouseReact and rope
	/// objects already joined with the first are passed over; with no stop, startDist returns and
	/// the end point is unchanged.
	/// </summary>
	float correctDistWithHitObjects(float startDist) {
		float res = startDist;

		potencialSecondObject = null;
		
		RaycastHit2D[] hits = Physics2D.LinecastAll (transform.position, endLookingPosition);
		
		foreach (RaycastHit2D hit in hits) {
			bool isChecket = true;
			
			GameObject hitedObj = hit.collider.gameObject;

			if (hitedObj == firstObject.gameObject)
				isChecket = false;
			
			if (hit.collider.isTrigger && hitedObj.name != "areaMouseReact")
				isChecket = false;

			// An areaMouseReact hit counts only through an available parent ClassRopeObject, which
			// snaps the end to it and highlights it; otherwise the hit is passed over.
			if (isChecket && hitedObj.name == "areaMouseReact") {
				ClassRopeObject meReactObj = hitedObj.transform.parent.gameObject.GetComponent<ClassRopeObject>();

				if (meReactObj != null) {
					if (meReactObj == firstObject) {
						isChecket = false;
					} else
					if (!meReactObj.arrObjectsJoinsWithMe.Contains(firstObject)) {
						if (meReactObj.isAvailableToBeSecond) {
							endLookingPosition = meReactObj.getPosForRope();
							potencialSecondObject = meReactObj;
							
							potencialSecondObject.setLight();
							potencialSecondObject.someRopeLookingToMe(this);
							
							return Vector2.Distance (transform.position, endLookingPosition);
						} else {
							isChecket = false;
						}
					} else {
						isChecket = false;
					}
				} else {
					isChecket = false;
				}
			} 
			
			if (hitedObj.name == "prisoska") {
				isChecket = false;
			}
			
			
			if (isChecket) {
				ClassRopeObject rayObject = hitedObj.GetComponent<ClassRopeObject>();
				
				// A solid rope object stops the rope at its attach point when available, else at
				// the hit point; one already joined is passed over.
				if (rayObject != null) {
					if (!rayObject.arrObjectsJoinsWithMe.Contains(firstObject)) {
						if (rayObject.isAvailableToBeSecond) {
							endLookingPosition = rayObject.getPosForRope();
							
							potencialSecondObject = rayObject;
							
							return Vector2.Distance (transform.position, endLookingPosition);
						} else {
							endLookingPosition = hit.point;
							return Vector2.Distance (transform.position, endLookingPosition);
						}
					}
				} else {
					// A ClassBaseGameObject stops the rope only while visible and solid; any other
					// collider always stops it.
					ClassBaseGameObject bObj = hitedObj.GetComponent<ClassBaseGameObject>();
					if (bObj != null) {
						if (!hit.collider.isTrigger && bObj.isVisible) {
							endLookingPosition = hit.point;
							return Vector2.Distance (transform.position, endLookingPosition);
						}
					} else {
						endLookingPosition = hit.point;
						return Vector2.Distance (transform.position, endLookingPosition);
					}					
				}
			}
		}
		
		return res;
	}

	/// <summary>
	/// The joint lives on the first object, anchored at each object's attach point in its own local
	/// space.
	/// </summary>
	void createJoint() {
		joint = firstObject.gameObject.AddComponent<DistanceJoint2D>();
		joint.connectedBody = secondObject.GetComponent<Rigidbody2D>();
		joint.anchor = firstObject.getAncorForJoint();
		joint.connectedAnchor = secondObject.getAncorForJoint();

		joint.enableCollision = true;
	}
	
	/// <summary>
	/// Lays links along x from half a link past this position, alternating the two prefabs until
	/// the total width reaches the distance. With widhtLink 0.3 and distance 1.0, widths run 0.3,
	/// 0.6, 0.9, 1.2, so four links are made.
	/// </summary>
	void createLinks(float distToLookingPoint, bool isUsekToLenghtRope = true) {
		Vector2 lastPos = transform.position;
		
		lastPos.x += widhtLink / 2;
		
		while (widthRope < distToLookingPoint) {
			if  (!createNewLink(link1, lastPos, distToLookingPoint, isUsekToLenghtRope)) {
				break;
			}
			lastPos.x += widhtLink;

			if  (!createNewLink(link2, lastPos, distToLookingPoint, isUsekToLenghtRope)) {
				break;
			}
			lastPos.x += widhtLink;
		}
	}

	void setLinksColor(Color color) {
		colorLinks = color.r;

		foreach (GameObject link in arrAllLinks) {
			SpriteRenderer rend = link.GetComponent<SpriteRenderer>();
			rend.material.color = color;
		}
	}

    int n = 0;
	/// <summary>
	/// Returns whether the rope is still shorter than the distance, scaled by kToLenghtRope when
	/// isUsekToLenghtRope is set.
	/// </summary>
	bool createNewLink(GameObject prefabLink, Vector2 posForLink, float distToLookingPoint, bool isUsekToLenghtRope) {
		GameObject newLink = Instantiate(prefabLink, 
			posForLink,
		    Quaternion.identity,
		    transform);

		newLink.GetComponent<SpriteRenderer> ().enabled = true;
		newLink.name = "link_"+n;
		arrLinks.Add(newLink);
		arrAllLinks.Add(newLink);
		
		widthRope = getWidthRope ();
		n++;
		
		float kToLeng = 1;
		if (isUsekToLenghtRope)
			kToLeng = ClassControlRopes.ControlRopes.kToLenghtRope;
		return widthRope < distToLookingPoint*kToLeng;
	}
	
	public Vector2 getStartPoint() {
		return transform.position;
	}

	public Vector2 getEndPoint() {
		return secondObject.getPosForRope();
	}

	/// <summary>
	/// Pulls both objects with one impulse each per physics step until their distance falls to
	/// startDist / 2.1 times k_HalfDistToMe, so 4.2 with k 1 stops at 2.0. Pulling is skipped if
	/// both bodies are kinematic and ends after 20 steps if the distance grew since the previous
	/// step, or after 200; the joint is made afterward in every case.
	/// </summary>
	IEnumerator moveRopeByImpuls () {
		// Step counter; it hides the field n used for link names.
		int n = 0;
		
		startDist = getDistToSecondObj ();
		float curDist = startDist;
		halfDistToSecondObj = (curDist / 2.1f) * secondObject.k_HalfDistToMe; 
		if (!firstObject.body.isKinematic || !secondObject.body.isKinematic) {

		
			while (curDist > halfDistToSecondObj) {
				curDist = getDistToSecondObj ();
				moveTeloTo (firstObject, secondObject, curDist);
					
				curDist = getDistToSecondObj ();
				moveTeloTo (secondObject, firstObject, curDist);
				
				testChangeWidthRope (getDistToSecondObj ());
				if (n > 20 && lastDist < curDist) {
					print ("!!!!!!!!!!!!!!!!!!!  break n>30 && lastDist<curDist");
					break;
				}
				if (++n > 200)
					break;
				lastDist = curDist;
				yield return new WaitForFixedUpdate ();
			}
		}
			
		if (soundLinkBegin != null) {
			soundLinkBegin.stop();
			soundLinkBegin = null;
		}
		createJoint ();
		ropeHasCreated ();
	}
	
	void moveTeloTo(ClassRopeObject startObj, ClassRopeObject secondObj, float curDist) {
		float forse = getForse (curDist, startObj);

		Vector2 dir = 
			
			(secondObj.prisoska.transform.position-
				startObj.prisoska.transform.position).normalized;

		startObj.body.AddForceAtPosition(dir * forse, startObj.prisoska.transform.position, ForceMode2D.Impulse);
	}

	float getForse(float dist, ClassRopeObject objMove) {
		float mass = objMove.body.mass;

		float impuls = ClassControlRopes.ControlRopes.impulsMove;

		// Impulse is scaled by mass, so the change in linear velocity equals impulsMove whatever
		// the mass: mass 2 and impulsMove 3 give an impulse of 6 and a speed change of 3.
		impuls = mass * impuls;
		return impuls;
	}

	/// <summary>
	/// Runs after createJoint; each end records the other and this rope, which keeps
	/// correctDistWithHitObjects from offering the same pair again.
	/// </summary>
	void ropeHasCreated() {
		isRopeCreated = true;

		firstObject.jointCreatedWithObj(secondObject, this);
		secondObject.jointCreatedWithObj(firstObject, this);
		
		testChangeWidthRope(getDistToSecondObj());
	}
	
	public void addToDistanceJoint(float addValue) {
		joint.distance += addValue;
		
		testChangeWidthRope(getDistToSecondObj());
	}
	
	/// <summary>
	/// Hides or restores links so the visible width, less half a link, matches dist, rounding the
	/// count up. With widhtLink 0.3 and 10 visible links the width is 2.85: at dist 2.0 the delta
	/// 0.85 gives ceil(2.83) = 3 links hidden, and at dist 3.5 the delta -0.65 gives ceil(-2.17) =
	/// -2, so two are restored.
	/// </summary>
	void testChangeWidthRope(float dist) {
		float curWidthRope = getWidthRope() - widhtLink / 2;
		float delta = curWidthRope - dist;
		int cntLinks = Mathf.CeilToInt(delta / widhtLink);
		
		if (cntLinks != 0) {
			
			int abCntLinks = Mathf.Abs(cntLinks);
			ArrayList onArr = arrLinks;
			ArrayList offArr = arrUnvisibleLinks;
			
			if (cntLinks < 0) {
				onArr = arrUnvisibleLinks;
				offArr = arrLinks;
			}
			
			// If fewer links are available than needed, nothing moves this call.
			int indexStart = onArr.Count - abCntLinks;
			if (indexStart >= 0) {
				ArrayList reLink = onArr.GetRange(indexStart, abCntLinks);
				// Reversing on both hide and restore keeps arrLinks in creation order, so links
				// come back at the far end in the order they left.
				reLink.Reverse();
				foreach (GameObject link in reLink) {
					link.SetActive(cntLinks < 0);
				}
				offArr.AddRange(reLink);
				onArr.RemoveRange(indexStart, abCntLinks);
			}
		}
	}
	
	float getDistToSecondObj() {
		return Vector2.Distance (transform.position, secondObject.getPosForRope());
	}

	float getWidthRope() {
		return arrLinks.Count * widhtLink;
	}
	
	/// <summary>
	/// Both ends drop this rope now; the object is destroyed on the next Update, and OnDestroy
	/// unregisters it and destroys the joint. Without a second object no cut sound plays.
	/// </summary>
	public void setBreak() {
		isLive = false;

		firstObject.prepareBeforeBreakRope(secondObject, this);
		if (secondObject != null) {
			secondObject.prepareBeforeBreakRope (firstObject, this);
			ClassSound.Play (soundRopeCut, 1, false, true);
		}
	}

	void Update() {
		if (!isLive) {
			Destroy(gameObject);
			return;
		}
		if (isTwoObjectDefined) {
			if (firstObject != null && secondObject != null)
			{
				rotateRope(firstObject.getPosForRope(), secondObject.getPosForRope ());
			} else {
				setBreak();
			}
		}
	}

	/// <summary>
	/// Turns this transform about z so its x axis points from targetFrom to targetTo; a direction
	/// of (0, 1) gives 90 degrees.
	/// </summary>
	void rotateRope(Vector2 targetFrom, Vector2 targetTo) {
		Vector2 dir = (targetTo - targetFrom).normalized;
		float angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;

		transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
	}

	void OnDestroy() {
		ArrRopes.Remove(this);
		Object.DestroyObject(joint);
	}
	
}
