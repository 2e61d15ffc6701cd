/*
 * Lets the player link two rope objects with a rope. From level 17 on, it also lets the player cut
 * existing ropes by dragging the mouse. A first press on a rope object spawns a rope attached only
 * to that object and points the dyrka helper at it. A press on a different object then attaches
 * that rope's second end, and ropeOver clears the selection. Unselecting the first object breaks
 * the half-made rope instead. While the button is held, Update samples the world-space mouse
 * position each frame, and testCutRope checks the segment from the previous sample against every
 * rope in ClassRope.ArrRopes.
 */
using UnityEngine;

public class ClassControlRopes : MonoBehaviour
{
	
	public static ClassControlRopes ControlRopes = null;

	public float kToLenghtRope = 1f;

	private ClassRopeObject firstSelectedObject;

	public GameObject prefabRope;
	public GameObject prefabCutLine;

	public float impulsMove = 0.4f;
	// Use this for initialization
	public GameObject dyrka;

	void Start ()
	{
		// The field starts as the assigned template and is replaced by its scene instance, so
		// later GetComponent<ClassDyrka> calls reach the copy.
		dyrka = Instantiate (dyrka);


	}


	Vector3 lastMousePosition = new Vector3 (0, 0, 0);

	void Awake ()
	{
		ControlRopes = this;
	}

	public  void createRopeWithTwoObject (ClassRopeObject firstObject, ClassRopeObject secondObject, bool isNeedMoveBefore = false)
	{
		Vector3 pos = firstObject.getPosForRope ();
		Quaternion rot = Quaternion.identity;

		Transform parentTransform = firstObject.transform;
		// The rope is parented to the first object's transform, so it follows that object.
		GameObject obj = Instantiate (prefabRope, pos, rot, parentTransform);
		obj.GetComponent<ClassRope> ().initWithTwoObject (firstObject, secondObject, isNeedMoveBefore);

	}

	bool isWasPressOnRopeObject;

	public  void createRopeWithOneObject (ClassRopeObject firstObject)
	{
		Vector3 pos = firstObject.getPosForRope ();
		Quaternion rot = Quaternion.identity;

		Transform parentTransform = firstObject.transform;
		GameObject obj = Instantiate (prefabRope, pos, rot, parentTransform);
		// Kept in cutObjRope so a later press can attach the second end, or a cancel can break
		// this rope.
		cutObjRope = obj.GetComponent<ClassRope> ();
		cutObjRope.initWithOneObject (firstObject);

	}






	public void pressOnRopeObject (ClassRopeObject ropeObject)
	{
		isWasPressOnRopeObject = true;
		print ("1 ClassControlRopes selectRopeObject");
		// With an object already selected, pressing that same object again does nothing.
		if (firstSelectedObject == null) {
			firstSelectedObject = ropeObject;
			dyrka.GetComponent<ClassDyrka> ().setRopeObjectForLook (firstSelectedObject);
			createRopeWithOneObject (firstSelectedObject);

		}

		else {

			print ("2 ClassControlRopes selectRopeObject");
			if (firstSelectedObject != ropeObject) {
				cutObjRope.initWithSecond (ropeObject);
				ropeOver (ropeObject);
			}
		}

	}

	public void ropeWithOneObjectCancel ()
	{
		print ("ClassControlRopes ropeWithOneObjectCancel");

		cutObjRope.setBreak ();

		ropeOver ();

	}

	public void ropeOver (ClassRopeObject secondObj = null)
	{	

		print ("ClassControlRopes ropeOver 2");
		// Expects firstSelectedObject to be set; clearing it and cutObjRope lets the next press
		// start a new rope.
		firstSelectedObject.setCancelRope ();
		firstSelectedObject = null;

		if (secondObj != null) {

			secondObj.setCancelRope ();
		}


		dyrka.GetComponent<ClassDyrka> ().stopLookForObject ();

		cutObjRope = null;


	}

	public static bool GetIsExistRopeBetwenObjects (ClassRopeObject firstObj, ClassRopeObject secondObj)
	{
		bool isExist = false;

		// Ends are matched in either order, and the whole list is scanned even after a match.
		foreach (ClassRope rope in ClassRope.ArrRopes) {

			if ((rope.firstObject == firstObj && rope.secondObject == secondObj)
			    || rope.secondObject == firstObj && rope.firstObject == secondObj) {

				isExist = true;

			}

		}
			
		return isExist;

	}

	public  void ropeObjectUnselect (ClassRopeObject ropeObject)
	{
		print ("ClassControlRopes ropeObjectUnselect");
		if (firstSelectedObject == ropeObject) {
			ropeWithOneObjectCancel ();
		}

	}

	private bool isMouseWasDown;
	private ClassRope cutObjRope;

	void Update ()
	{	//disable cutRopes before 17 level
		if (ClassLevelController.NumLevel < 17) {
			return;
		}


		if (ClassMouseSelectedObjects.IsAnySelected) {
			return;
		}

		if (ClassLevelController.IsGamePlayPause) {
			return;
		}

		if (Input.GetMouseButton (0)) {	

			Vector3 m_DragStartPosition = Camera.main.ScreenToWorldPoint (Input.mousePosition);

			// A press that began on a rope object or a button never cuts until release, which
			// clears isWasPressOnRopeObject.
			if (!isWasPressOnRopeObject && !ClassBaseButton.IsMouseDown) {

				testCutRope (m_DragStartPosition);

				isMouseWasDown = true;
				lastMousePosition = m_DragStartPosition;

			}


		} else {	

			isMouseWasDown = false;
			isWasPressOnRopeObject = false;

		}

	}





	void testCutRope (Vector3 mousePosition)
	{
		if (ClassLevelController.IsGamePlayPause) {
			return;
		}
			
		// The first frame of a drag only records the position; cutting starts on the next frame,
		// once there is a previous point to form a segment.
		if (isMouseWasDown) {

			createCutLine (lastMousePosition, mousePosition);

			foreach (ClassRope rope in ClassRope.ArrRopes) {

				Vector3 startLineRope = rope.getStartPoint ();

				Vector3 endLineRope = rope.getEndPoint ();


				if (ClassMath.GetIsIntersection (startLineRope.x, startLineRope.y, endLineRope.x, endLineRope.y, mousePosition.x, mousePosition.y, lastMousePosition.x, lastMousePosition.y)) {

					rope.setBreak ();

			

				} else {
					// A rope also breaks when the current point lies within 0.12 world units of
					// it, even if the segment does not cross it.
					float distance = ClassMath.GetDistance_Point_to_Segment(mousePosition, startLineRope, endLineRope) ;

					if (distance < 0.12f) {
						rope.setBreak ();
					}

				}



			}				





		}

	

	}

	void createCutLine (Vector2 lastMousePosition, Vector2 mousePosition)
	{

		// No cut line is drawn for moves of 0.02 world units or less, such as a mouse held still.
		if (Vector2.Distance (lastMousePosition, mousePosition) > 0.02f) {							
			Vector3 pos = lastMousePosition;				
			Quaternion rot = Quaternion.identity;
							
			GameObject obj = Instantiate (prefabCutLine, pos, rot);
			obj.GetComponent<ClassCutLine> ().init (lastMousePosition, mousePosition);
		

		}

	}

	void OnDestroy ()
	{
		ControlRopes = null;
	}

}
