using UnityEngine;

/// <summary>
/// Background type that only calls the base Start.
/// </summary>
public class ClassPicFon : ClassBackgroundType {
  public override void Start() {
    base.Start();
  }
}
