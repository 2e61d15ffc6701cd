using UnityEngine;
using System.Collections;

/*
* Basic class (functions) for most objects int the game. Also remove from level, if is out from screen.
*/
public class ClassBaseGameObject : ClassMyObject {

    /// <summary>
    /// Cleared by testOutScreen or createOskoloks. Update then destroys the GameObject, and nothing
    /// here sets it back to true.
    /// </summary>
    [HideInInspector]
    public bool
        isLive = true;

    public bool
        isRemoveFirstOutOfScreen = true;

    public bool
        isVisible = true;

    [HideInInspector]
    public Renderer
        render;

    protected Vector3
        worldScreenSize;

    [HideInInspector]
    public bool
        isMove;

    public bool isPause = false;

    protected bool
        isDestroyWas;
    Vector3
        targetMove;

    float
        timeMove;

    Vector3
        startSpeed;

    bool
        isOnDestroyHappened;

    override public void Start() {
        base.Start();

        render = GetComponent<Renderer>();
        if (render == null) {
            // Falls back to a child named "New Sprite", then one named "sprite". If neither
            // exists, render stays null; setAlpha accepts that, but the fade and blacken
            // coroutines read render directly.
            Transform t = transform.FindChild("New Sprite");
            if (t == null) {
                t = transform.FindChild("sprite");

            }
            if (t != null) {
                render = t.GetComponent<Renderer>();
            }
        }
        if (render != null) {
            render.enabled = isVisible;
        }

        // World position of the top-right screen corner. Subclasses overriding
        // removeFirstIfOutOfScreen run after this, so they can use it.
        worldScreenSize = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
        if (isRemoveFirstOutOfScreen) {
            removeFirstIfOutOfScreen();
        }

    }

    /* 
        * Return true, if this object is out of game level for remove data about it. 
        */

    virtual public bool testOutScreen() {
      // The bounds are symmetric around the world origin (±outScreenX, ±outScreenY). The result
      // also reports true for an object already marked dead for any other reason.
      if (transform.position.x > ClassLevelController.LevelController.outScreenX || transform.position.x < -ClassLevelController.LevelController.outScreenX || (transform.position.y > ClassLevelController.LevelController.outScreenY || transform.position.y < -ClassLevelController.LevelController.outScreenY)) {


            print("ClassBaseGameObject tOutScreen!! " + this);
            isLive = false;
        }
        return !isLive;

    }

    /* 
* Set time.scale to 0 or 1. 
*/
    public static void SetPauseResumeGameToAll(bool isPause) {
        // Only 0 or 1 is ever written, so resuming also overwrites any other scale, such as 0.5.
        // The broadcast happens only when the scale actually changes, so repeated calls with the
        // same state send nothing.
        int timeScale = isPause ? 0 : 1;
        if (Time.timeScale != timeScale) {
            Time.timeScale = timeScale;
            // FindObjectsOfType returns only active objects, so inactive ones miss the message.
            // DontRequireReceiver lets objects without a handler ignore it.
            object[] allObjects = FindObjectsOfType(typeof(GameObject));
            foreach (GameObject go in allObjects) {

                go.SendMessage("setPauseResumeGame", isPause, SendMessageOptions.DontRequireReceiver);
            }
        }

    }

    virtual public void setPauseResumeGame(bool isSetPause) {
        isPause = isSetPause;
    }

    /* 
* If this object isn't live - destro her. isLive was set in function testOutScreen - it called in Fixed Update.
*/
    virtual public void removeIfIsLiveFalse() {
        // Destruction takes effect at the end of the frame. Until then, Update keeps calling this
        // and returning early.
        DestroyObject(gameObject);
    }
    /* 
* If not start before any scene - this function will be start for this objects, which don't belong before any scene..
*/
    virtual public void removeFirstIfOutOfScreen() {


    }
    /* 
    * Alpha of render.material.color will be slowly show like that alpha was 0.5 of 0 to 5. 
    */
    public void startAlphaFrom0To(float endAlpha = 0.5f, float step = 0.03f) {

        StartCoroutine(setAlphaFrom0To(endAlpha, step));
    }


    public IEnumerator setAlphaFrom0To(float endAlpha, float step) {
        // Example: endAlpha 0.5, step 0.03 writes 0, 0.03 … 0.48 (17 steps). The final alpha stops
        // below endAlpha unless endAlpha is a multiple of step.
        for (float i = 0; i <= endAlpha; i += step) {
            Color c = render.material.color;
            c.a = i;
            render.material.color = c;
            // WaitForSeconds uses scaled time, so all these fades stall while the game is paused
            // with timeScale 0.
            yield return new WaitForSeconds(0.03f);
        }
        endActionAlphaFrom0To();

    }

    /* 
    * Alpha of render.material.color will be slowly show like that alpha was 1 of "endAlpha".
    */

    public void setAlphaFrom1To(float endAlpha, float step = 0.03f) {
        StartCoroutine(alphaFrom1To(endAlpha, step));
    }

    /* 
* Set alpha in render.material.color from parameter..
*/

    public void setAlpha(float alpha = 0, Renderer renderer = null) {
        // An explicit renderer takes priority; otherwise the object's own render is used. If both
        // are null, nothing happens.
        Renderer r = renderer;
        if (r == null) {
            r = render;
        }
        if (r != null) {
            Color c = r.material.color;
            c.a = alpha;
            r.material.color = c;

        }
    }

    private IEnumerator alphaFrom1To(float endAlpha, float step) {
        // Runs only while alpha is above endAlpha. Example: endAlpha 0.5, step 0.03 ends at 0.52,
        // never exactly endAlpha.
        for (float i = 1; i > endAlpha; i -= step) {
            Color c = render.material.color;
            c.a = i;
            render.material.color = c;
            yield return new WaitForSeconds(0.03f);
        }
    }
    /* 
* Alpha of render.material.color will be slowly come from "startAlpha" to alpha 1. 
*/

    public void setAlphaFromXTo1(float startAlpha, float step = 0.03f)
    {
        StartCoroutine(alphaFromXTo1(startAlpha, step));
    }

    private IEnumerator alphaFromXTo1(float startAlpha, float step) {
        // The last value written is below 1. Example: start 0.5, step 0.03 ends at 0.98.
        for (float i = startAlpha; i < 1; i += step) {
            Color c = render.material.color;
            c.a = i;
            render.material.color = c;
            yield return new WaitForSeconds(0.03f);
        }
    }

    /* run for end of action, which was called in function setAlphaFrom0To(). Not use it - yet.
*/
    virtual public void endActionAlphaFrom0To() {


    }

    /* We can create some events (like a drop of message). And these evens will be resend in other object. This function - for recieve this event. 
*/
    public void receiveEvent(string nameObject, string nameEvent) {

    }

    /// <summary>
    /// Children with ClassBaseGameObject fade in their own coroutines. Children without it do not
    /// fade, but they still go when the parent is destroyed.
    /// </summary>
    public void startAlphaTo0(bool isDestory = true, float step = 0.03f) {  // common function
        foreach (Transform t in transform) {

            ClassBaseGameObject gb = t.gameObject.GetComponent<ClassBaseGameObject>();
            if (gb != null) {
                gb.startAlphaTo0(isDestory, step); //recursion

            }

        }
        StartCoroutine(setAlpha0(isDestory, step));
    }

    public IEnumerator setAlpha0(bool isDestory = true, float step = 0.03f) {
        // From 1 down in steps; with step 0.03 this is 34 writes, about 1 s. The alpha ends
        // slightly above 0.
        for (float i = 1; i >= 0; i -= step) {
            Color c = render.material.color;
            c.a = i;
            render.material.color = c;
            yield return new WaitForSeconds(0.03f);
        }
        // endActionAlpha0 runs before Destroy, so overrides still see a live object.
        endActionAlpha0();
        if (isDestory) {
            Destroy(gameObject);
        }
    }

    virtual public void endActionAlpha0() {
        StopCoroutine(setAlpha0(true, 0.03f));
    }

    /* 
* Set Black all this object (and children), by set for color (render.material.color) 0.
*/
    public void startToBlack(float toEnd = 0f, float step = 0.01f) {  // common function
        foreach (Transform t in transform) {

            ClassBaseGameObject gb = t.gameObject.GetComponent<ClassBaseGameObject>();
            if (gb != null) {
                gb.startToBlack(toEnd, step); //recursion

            }

        }
        StartCoroutine(setBlack(toEnd, step));
    }

    public IEnumerator setBlack(float toEnd, float step) {
        // Example: step 0.01, toEnd 0 gives about 100 steps of 0.03 s, roughly 3 s. The loop may
        // stop above toEnd.
        for (float i = 1; i >= toEnd; i -= step) {

            Color c = render.material.color;
            c.b = i;
            c.g = i;
            c.r = i;
            render.material.color = c;
            yield return new WaitForSeconds(0.03f);

        }
        // Forces the exact toEnd, which the stepped loop may not have reached.
        Color c1 = render.material.color;
        c1.b = toEnd;
        c1.g = toEnd;
        c1.r = toEnd;
        render.material.color = c1;
        endActionBlack();
    }

    virtual public void endActionBlack() {
        StopCoroutine(setAlpha0(true, 0.03f));
    }

    /* 
    * Move this object with target point and speed.
    */

    virtual public void startMoveTo(Vector3 target, float timeMove, Vector3 startSpeed) {
        targetMove = target;
        this.timeMove = timeMove;
        this.startSpeed = startSpeed;
        isMove = true;

        // Already at the target, so movement ends at once without waiting for Update.
        if (target == transform.position) {
            moveHasStoped();
        }
    }

    /* 
* called in Update and FixedUpdate of movement
*/
    virtual public void Update() {

        // Dead objects are removed before any movement is applied.
        if (!isLive) {
            removeIfIsLiveFalse();
            return;
        }
        if (isMove) {
            // SmoothDamp rewrites startSpeed through ref. Once its magnitude is 0.1 or less, the
            // object snaps to the target. A start speed of 0.1 or less jumps there on the first
            // Update.
            if (startSpeed.magnitude > 0.1) {
                transform.position = Vector3.SmoothDamp(transform.position, targetMove, ref startSpeed, timeMove);

            } else {
                transform.position = targetMove;

                moveHasStoped();
            }
        }
    }

    virtual public void FixedUpdate() {


    }

    virtual public void moveHasStoped() {

        isMove = false;

    }

    override public void destroy() {
        isDestroyWas = true;
        base.destroy();
    }
}
