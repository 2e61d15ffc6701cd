/*
 * Runs a falling menu acorn that reports to its parent generator either when it drops below the
 * screen or, after a click, once a burst effect has played and the acorn has shrunk to nothing.
 * The isStartDestroy flag makes these two exits exclusive, so the parent gets at most one report
 * per acorn.
 */
using UnityEngine;
using System.Collections;

public class ClassPhisAcornInMenu : MonoBehaviour {

  protected Vector3 worldScreenSize;

  [HideInInspector]
  public ClassAcornsGenerateMenu parentObj;

  public Collider2D colliderTouch;

  public GameObject blow;
  private ClassBoom objBoom;

  private bool isStartDestroy;

  private void Start() {
    // Only the y value is used: the world height a quarter of a screen below the bottom edge, so
    // the acorn reports itself only after it has left the view.
    worldScreenSize = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, -Screen.height / 4, 0));
 

    // The effect starts as a child of the acorn with 50 parts, so it is ready before any click.
    GameObject objBoomGO = Instantiate(blow, transform);
    objBoomGO.transform.localScale = new Vector2(0.8f, 0.8f);
    objBoom = objBoomGO.GetComponent<ClassBoom>();
    objBoom.createParts(50);
  }

  private void Update() {
    if (!isStartDestroy) {
      if (transform.position.y < worldScreenSize.y) {
        parentObj.removeAcornIfOut(this.gameObject);
        isStartDestroy = true;
      }
    }
  }

  public void OnMouseDown() {
    if (ClassLevelController.IsGamePlayPause) {
      return;
    }
    if (!isStartDestroy) {
      // Freezing both axes stops the body from falling while it shrinks, so Update cannot also
      // report it as out.
      GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePositionY | RigidbodyConstraints2D.FreezePositionX;
      ClassSound.Play("Sounds/Level/objects/takeAcorn7", 0.4f, false);
      isStartDestroy = true;
      objBoom.startBoom(this.gameObject, transform.position);
      // Reparenting detaches the effect from the acorn, so the shrink in waitDesroy does not also
      // scale the burst down.
      objBoom.transform.parent = transform.parent;
      StartCoroutine(waitDesroy());
    }
  }

  private IEnumerator waitDesroy() {
    // Each fixed step takes 0.05 off both axes, so from scale 1 the acorn vanishes after about 20
    // physics steps before acornTaken is called.
    while (transform.localScale.x > 0) {
      Vector2 scale = transform.localScale;
      scale.x -= 0.05f;
      scale.y -= 0.05f;
      transform.localScale = scale;
      yield return new WaitForFixedUpdate();
    }
    parentObj.acornTaken(this.gameObject);
  }

  private void OnDestroy() {
    print("ClassPhisAcornInMenu OnDestroy");
  }
}
