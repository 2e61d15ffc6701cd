/*
 * Fades a picture in from invisible one second after start, and fades it out when iconSelected is
 * called; the static PicBoom points at the live instance and is cleared on destroy.
 */
using UnityEngine;

public class ClassPicBoom : ClassBaseGameObject {
  public static ClassPicBoom PicBoom = null;
  public override void Start() {
    base.Start();

		PicBoom = this;
    Color col = render.material.color;
    col.a = 0;
    render.material.color = col;

    Invoke("startA", 1f);
  }

  private void startA() {
		startAlphaFrom0To(1f, 0.05f);
  }

	public void iconSelected() {
		startAlphaTo0(true, 0.1f);
  }

	public override void destroy() {
    PicBoom = null;
    base.destroy();
  }
}
