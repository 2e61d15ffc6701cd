/*
 * Shows the level number only for levels above 1, then hides it. After 149 physics steps, or on an
 * earlier startAlpha0 call, iTween moves the object to 1.33 times its y over two seconds and
 * destroys it when done. startAlpha0 stops and clears hideCoroutine, so the delayed call cannot
 * start a second tween.
 */
using UnityEngine;
using System.Collections;

public class ClassNumLevel : MonoBehaviour {
    private Coroutine hideCoroutine;

    void Start()
    {
        if (ClassLevelController.NumLevel > 1)
        {
            hideCoroutine = StartCoroutine(waitBeforHideNumLevel());
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    private IEnumerator waitBeforHideNumLevel()
    {
        for (int t = 1; t < 150; t++)
        {
            yield return new WaitForFixedUpdate();
        }
        startAlpha0(null);
    }

    public void startAlpha0(Object sender = null)
    {
        if (hideCoroutine != null)
        {
            StopCoroutine(hideCoroutine);
            hideCoroutine = null;
        }
        Hashtable hash = new Hashtable();
        // y is scaled rather than offset, so an object at y 3 moves to 3.99 and one at y 0 does
        // not move.
        hash.Add("position", new Vector3(transform.position.x, transform.position.y * 1.33f, transform.position.z));
        hash.Add("time", 2f);
        hash.Add("looptype", iTween.LoopType.none);
        // The move keeps running while the time scale is 0.
        hash.Add("ignoretimescale", true);
        hash.Add("oncomplete", "stopedInCenter");
        iTween.MoveTo(gameObject, hash);
    }

    private void stopedInCenter()
    {
        DestroyObject(gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDestroy()
    {
        if (hideCoroutine != null)
        {
            StopCoroutine(hideCoroutine);
        }
    }
}
