/*
 * Runs a bubble that bursts when clicked or when hit by a ship. The burst plays an effect, enables
 * a trigger that pushes nearby objects, and ends the bubble's life a few physics steps later.
 * While the burst is active, ClassStaticObjects with a body get onBlow, except ClassMovePlatform.
 */
using UnityEngine;

public class ClassPuzyr : ClassDynamicObjects {

	public CircleCollider2D boomTrigger;
	public CircleCollider2D mouseReactTrigger;

  private bool isBoom;
  private int timeBoom;
  public AudioClip boom;
  public GameObject blow;
  private ClassBoom objBoom;

  public float impulsBoom = 1f;

  public override void Start() {
    base.Start();
    boomTrigger.enabled = false;
    // The effect is parented to the bubble's parent rather than the bubble, so it remains when the
    // bubble goes away.
    GameObject objBaseGO = Instantiate(blow, transform.parent);
    objBoom = objBaseGO.GetComponent<ClassBoom>();
    objBoom.createParts(60);
  }


  public void OnMouseDown() {
    if (ClassLevelController.IsGamePlayPause) {
      return;
    }
    body.WakeUp();
    boomTrigger.enabled = true;
    mouseReactTrigger.enabled = false;
    isBoom = true;
    objBoom.startBoom(this.gameObject, transform.position);

    ClassSound.Play(boom, 1, false, true);
  }

  public override void FixedUpdate() {
    base.Update();
    if (ClassLevelController.IsGamePlayPause) {
      return;
    }
    if (isBoom) {
      // isLive becomes false on the fourth fixed step after the burst, which gives the trigger a
      // few steps to catch overlaps.
      if (++timeBoom > 3) {
        isLive = false;
      }
    }
  }

  void OnCollisionEnter2D(Collision2D collision) {
    // The isBoom check stops a second ship contact from bursting the bubble again.
    if (!isBoom && collision.gameObject.tag == "ship") {
      OnMouseDown();
    }
  }

  void OnTriggerEnter2D(Collider2D other) {
    if (isBoom) {
      ClassStaticObjects obj = other.gameObject.GetComponent<ClassStaticObjects>();
      if (obj != null && obj.body != null && !(obj is ClassMovePlatform)) {
        obj.onBlow(transform.position, impulsBoom, this);
      }
    }
  }

}
