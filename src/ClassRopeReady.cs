/*
 * Creates a short-lived trigger that records the first two distinct rope objects it overlaps and
 * joins them with a rope. It expires after two fixed steps, or as soon as a rope has been made.
 */
using UnityEngine;
using System.Collections;

public class ClassRopeReady : ClassBaseGameObject {


  private ClassRopeObject firstObj;
  private ClassRopeObject secondObj;

  public override void Start() {
    base.Start();
    StartCoroutine(waitDestroy());
  }

  private IEnumerator waitDestroy() {
    yield return new WaitForFixedUpdate();
    yield return new WaitForFixedUpdate();
    isLive = false;
  }

  void OnTriggerEnter2D(Collider2D other) {
    ClassRopeObject obj = other.gameObject.GetComponentInParent<ClassRopeObject>();

    // The isLive check blocks late overlaps after the two-step expiry or after a rope has been
    // created.
    if (isLive && obj != null) {
      if (firstObj == null) {
        firstObj = obj;
      } else if(obj != firstObj) {
        secondObj = obj;
      }

      if (secondObj != null) {
        // When the first object is kinematic the pair is swapped, so createRopeWithTwoObject
        // receives the kinematic object second.
        if (firstObj.body.isKinematic) {
          ClassRopeObject objSwitch = secondObj;
          secondObj = firstObj;
          firstObj = objSwitch;
        }
        ClassControlRopes.ControlRopes.createRopeWithTwoObject(firstObj, secondObj);
        isLive = false;
      }
    }

  }

}
