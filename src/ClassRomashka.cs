/*
 * Spins each daisy by 0.3 degrees per frame. The static Cours flips sign for each new instance, so
 * successive daisies turn in opposite directions, and the first one gets -1.
 */
using UnityEngine;

public class ClassRomashka : ClassBaseGameObject {

  static int Cours = 1;

  private int cours;

  public override void Start() {
    base.Start();

    cours = Cours = -Cours;
  }

  public override void Update() {
    base.Update();

    transform.Rotate(0, 0, 0.3f * cours);
  }
}
