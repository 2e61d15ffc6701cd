/*
 * Brings a story piece in by scaling and fading instead of sliding. Awake sets startScale to 10,
 * and Start hides the piece with alpha 0. startTween scales it to 1 with iTween while a coroutine
 * raises the alpha. createFinish jumps to the end state by stopping the fade and setting scale and
 * alpha to 1.
 */
using UnityEngine;
using System.Collections;

public class ClassPartStory4 : ClassBasePartStory {
    private CanvasRenderer cr;
    private Coroutine alphaCoroutine;

    public override void Start() {
        base.Start();
        easeType = iTween.EaseType.easeInCubic;//easeInCubic
        cr = GetComponent<CanvasRenderer>();
        cr.SetAlpha(0);
    }

    public override void Awake()
    {
        startScale = new Vector3(10, 10, 1);
    }

    public override Vector3 getPointOutOfScreen()
    {
        // Returns the current position, so the off-screen point adds no movement.
        return new Vector3(transform.position.x, transform.position.y, transform.position.z);
    }

    public override void startTween()
    {
        // Once the story has finished, no tween or fade starts.
        if (ClassStory.IsFinish)
        {
            return;
        }

        Hashtable hash = new Hashtable();
        hash.Add("x", 1);
        hash.Add("y", 1);
        hash.Add("time", timeGo);
        hash.Add("looptype", iTween.LoopType.none);
        hash.Add("ignoretimescale", true);
        hash.Add("easetype", easeType);
        // stopedInHome is called on this object when the scaling ends.
        hash.Add("oncomplete", "stopedInHome");
        iTween.ScaleTo(gameObject, hash);

        alphaCoroutine = StartCoroutine(setAlphaFrom0To1());
    }

    public override void createFinish()
    {
        print("ClassPartStory4 createFinish");
        base.createFinish();
        if (alphaCoroutine != null)
        {
            StopCoroutine(alphaCoroutine);
            alphaCoroutine = null;
        }
        transform.localScale = new Vector3(1, 1, 1);
        cr.SetAlpha(1);
    }

    private IEnumerator setAlphaFrom0To1()
    {
        // Alpha rises 0.007 per step with at least 0.01 s between steps, so there are 143 steps of
        // at least 1.43 s in all. The last value set is 0.994, and createFinish sets the full 1.
        float i = 0;
        while (i <= 1)
        {
            cr.SetAlpha(i);
            yield return new WaitForSeconds(0.01f);
            i += 0.007f;
        }
    }
}
