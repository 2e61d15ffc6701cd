using UnityEngine;

/* base class for all object with physic, include static and dynamic. Can be fire, can be blow and can be dangerous (recieve some damage).
* Object will be sleep if not big impulse.
* 
*/
public class ClassStaticObjects : ClassBaseGameObject {

    public float ownFriction = 0;
    public float ownBounciness = 0;


    public float impactToDestroy;
    public float impactToCrack;
    public float timeWaitDestroy = 0.1f; // wait after first hamer and before crack and distroy
    /// <summary>
    /// Counts onFire calls; ClassDestroyObjects starts destroying when it reaches 0.
    /// </summary>
    public int timeInFire2 = 100; // in frames

    /// <summary>
    /// With this on, blows from the same source as the last one are ignored. The stored source
    /// starts null, so a blow with a null source is ignored from the first one.
    /// </summary>
    public bool isAlowOnlyOneImpFromBlow = false; // for example - if one blom - first impulse cause sleep - other not - if we go to second bum - we will be sleep

    [HideInInspector]
    public int
        waitStartFirstToSleep;
    // when we load several scene - rib not to sleep. For sleep - wait. Forexample in dedlake many cube, for - sleeping for it - need many many seconds.

    [HideInInspector]
    public bool
        isRealDynamicBody = false;

    ClassStaticObjects objectImp; // for creek...

    public bool isAllowImpFromBlow = true;

    [HideInInspector]
    public Rigidbody2D
        body;

    override public void Start() {
        base.Start();
        body = GetComponent<Rigidbody2D>();

    }

    override public void FixedUpdate() {
        base.FixedUpdate();
    }
    /* 
* If damaged from fire - this object will be go to end of destory end..
*/

    virtual public void onFire(ClassFire classObjfire) {
        // Paused objects do not burn down.
        if (isPause) {

            return;

        }

        timeInFire2--;
    }
    /* 
* If damaged from blow - push object with Impulse, calculate of mass, force and kForce (and other param int the child function)
*/
    virtual public void onBlow(Vector2 pos, float kForce = 1, ClassStaticObjects objectImp = null) {
        if (this.objectImp == objectImp && isAlowOnlyOneImpFromBlow) {
            return;
        }


        Vector2 thisPos = transform.position;
        // Impulse = offset from the blast × 5 × mass × kForce. Example: mass 2, kForce 1, offset
        // (1, 0.5) gives (10, 5). The push grows with distance, and body must not be null.
        float kImp = 5 * body.mass * kForce;

        Vector2 dForce = new Vector2((thisPos.x - pos.x) * kImp, (thisPos.y - pos.y) * kImp);


        body.AddForce(dForce, ForceMode2D.Impulse);
        this.objectImp = objectImp;


    }



}
