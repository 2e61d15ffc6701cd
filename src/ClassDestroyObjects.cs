using UnityEngine;
using System.Collections;

/* Physic dynamic and can be destory, generate in map object. 
* This object can be create a destroy particle and generate bigger particls of broken object in "oskolki". 
* For example - generate some planks, if box was broken.
* 
*/

public class ClassDestroyObjects : ClassDynamicObjects {

    /// <summary>
    /// Instantiated with this object's position, rotation and scale when it breaks.
    /// </summary>
    public GameObject oskolki = null;

    public Sprite picCrak = null;
    public GameObject blow = null;
    public GameObject destroyWithObject;
    public bool isDestroyWithObjectWithOskolok = false;
    int timeInLive = 0;

    [HideInInspector]
    public bool isDestroyStart = false;
    [HideInInspector]
    public bool isCrakStart = false;

    /// <summary>
    /// timeInLive++ == 20 compares the value before the increment, so damage is enabled on the 21st
    /// FixedUpdate. Contacts before that never cause damage; that is about 0.4 s with a 0.02 s
    /// step.
    /// </summary>
    bool isAlowFirstDetectDamage = false;
    bool isStartDestroyFromCollision = false;

    //коэфициент размера круга взрыва
    public float kRadiusBlow = 1;
    public bool isAllowDestroyFromFire = true;

    public bool isAllowDestroyFromBlow = true;
    [HideInInspector]
    public bool isAllowDestroyFromCollision = true;  // if this set false - this object can't be destroy from impulse (or from river)

    // This this action was run yet.. protection
    bool isActionAnalizeImpuls = false;

    override public void Start() {
        base.Start();

    }

    /// <summary>
    /// Sets both thresholds. A friction or bounciness of 0 keeps the material's own value.
    /// </summary>
    virtual public void createOwnPhysicParam(float baseCrack, float baseImpact) {
        impactToDestroy = baseImpact;
        impactToCrack = baseCrack;
        if (ownFriction > 0 || ownBounciness > 0) {
            // A BoxCollider2D is preferred; a CircleCollider2D is the fallback; other collider
            // types keep their material.
            Collider2D col = GetComponent<BoxCollider2D>();
            if (col == null) {
                col = GetComponent<CircleCollider2D>();
            }
            if (col != null) {
                // Works on a copy, so other colliders sharing the original material keep its
                // values; a collider with no material gets a new one.
                PhysicsMaterial2D mat = col.sharedMaterial != null ? Instantiate(col.sharedMaterial) : new PhysicsMaterial2D();
                if (ownFriction > 0) {
                    mat.friction = ownFriction;
                }
                if (ownBounciness > 0) {
                    mat.bounciness = ownBounciness;
                }
                col.sharedMaterial = mat;
            }
        }
    }

    /// <summary>
    /// Set for 1 s after a crack. During that time detectDamage ignores all hits, so one impact
    /// cannot both crack and break the object.
    /// </summary>
    bool isWaitAfterCrack;

    override public void FixedUpdate() {
        base.FixedUpdate();
        if (!isAlowFirstDetectDamage) {
            if (timeInLive++ == 20) {
                isAlowFirstDetectDamage = true;
            }
        }
    }

    /* 
* If this object is in fire long enough - start destroy it.
*/
    override public void onFire(ClassFire classObjfire) {
        if (isDestroyStart) {
            return;
        }
        base.onFire(classObjfire);

        // timeInFire2 drops by one per onFire call, so the fire-triggered destroy runs only on the
        // call that reaches exactly 0.
        if (timeInFire2 == 0) // значит, надо было - зажечь. 
        {
            startDestroyFromFire();
        }
    }
    /* 
* If this object has a bum or call by environment. Like wave of other blum..
*/

    override public void onBlow(Vector2 pos, float kForce = 1, ClassStaticObjects objectImp = null) {
        if (isDestroyStart) {
            return;
        }
        base.onBlow(transform.position, kForce, objectImp);
        startDestroyFromBlow();
    }
    /* 
* Start physic effect and start destroy object after effect will be finished..
*/
    virtual public void startDestroyFromFire() {
        if (!isAllowDestroyFromFire) {
            return;
        }
        startBlowAndDesroy();

    }
    /* 
* Start physic effect and start destroy object after effect will be finished...
*/

    virtual public void startDestroyFromBlow() {
        if (!isAllowDestroyFromBlow) {
            return;
        }
        startBlowAndDesroy();

    }
    /* 
* Start physic effect and start destroy object after effect will be finished. And crete particle and destory sprite..
*/

    public virtual void startBlowAndDesroy(float kForce = 1) {
        // Set first, so fire, blow and collision calls return early from now on. With a blow
        // prefab, createOskoloks is not called here; OnMiddleAnimation does that.
        isDestroyStart = true;
        if (blow != null) {
            GameObject go = Instantiate(blow, transform.position, Quaternion.identity);
            go.GetComponent<ClassBlow>().parentObj = gameObject;
            go.GetComponent<ClassBlow>().kForce = kForce;
            go.GetComponent<ClassBlow>().kRadius = kRadiusBlow;
            return;
        } else {
            createOskoloks();
        }

    }
    /* 
* Create particle and destory self.
*/

    virtual public void OnMiddleAnimation() {
        createOskoloks();
    }

    public virtual void OnCollisionEnter2D(Collision2D collision) {

        if (isDestroyStart) {
            return;
        }
        if (!isAllowDestroyFromCollision) {
            return;
        }
        if (isAlowFirstDetectDamage) {
            detectDamage(collision);

        }

    }

    public virtual void OnCollisionStay2D(Collision2D collision) {

        if (isDestroyStart) {
            return;
        }
        if (!isAllowDestroyFromCollision) {
            return;
        }
        if (isAlowFirstDetectDamage) {
            detectDamage(collision);
        }

    }

    /*  
* Search damage from colls
*/
    virtual public void detectDamage(Collision2D collision, bool isRepeateFromOtherObject = false) {

        GameObject go = collision.gameObject;

        // An impactToDestroy of 0 turns off collision damage entirely.
        if (isDestroyStart || impactToDestroy == 0 || isWaitAfterCrack) return;
        float impact = getForceCollideObject(collision);
        if (impact >= impactToDestroy) {
            setDamageFromCollision(collision, impact);
        } else {

            if (impact >= impactToCrack && !isCrakStart) {
                setCrackFromCollision(collision, impact);
            }
        }
    }
    void waitAfterCrack() {
        isWaitAfterCrack = false;
    }

    /* 
* Crack a little, when this mean that is will be destory after next step..
*/
    virtual public void setCrackFromCollision(Collision2D collision, float force) {
        if (picCrak != null && !isCrakStart) {

            (render as SpriteRenderer).sprite = picCrak;
            // A crack halves the break threshold, for example from 40 to 20, but only when picCrak
            // is set.
            impactToDestroy = impactToDestroy / 2;

            isWaitAfterCrack = true;
            Invoke("waitAfterCrack", 1);
        }
        // Set even without picCrak, so later hits between impactToCrack and impactToDestroy do
        // nothing.
        isCrakStart = true;
    }

    virtual public void setDamageFromCollision(Collision2D collision, float force) {
        if (!isStartDestroyFromCollision) {
            isStartDestroyFromCollision = true;
            // The default timeWaitDestroy is 0.1 s. At 0 the object breaks immediately; otherwise
            // it shows the crack and breaks after the delay.
            if (timeWaitDestroy == 0) {
                createOskoloks();
            } else {
                setCrackFromCollision(collision, force);
                StartCoroutine(waitDestroyFromCollision());

            }
        }

    }

    IEnumerator waitDestroyFromCollision() {
        yield return new WaitForSeconds(timeWaitDestroy);
        createOskoloks();
    }


    // Create pieces of the broken object and mark it for removal.
    virtual public void createOskoloks() {

        // Set before notifying destroyWithObject. If two objects point at each other, the second
        // call back returns early, so the chain ends.
        isDestroyStart = true;
        if (oskolki != null) {
            Quaternion r = transform.rotation;
            GameObject g = Instantiate(oskolki, transform.position, r);
            g.transform.localScale = transform.localScale;
        }
        if (destroyWithObject != null) {
            // destroyWithObject must carry a ClassDestroyObjects component.
            destroyWithObject.GetComponent<ClassDestroyObjects>().destoyFromOtherObject();
        }


        isLive = false;
    }
    /* 
    * Destory this object, if was destory other object, which set this object in Inspector. Or only set active = false, if 
* isDestroyWithObjectWithOskolok == false.
*/

    virtual public void destoyFromOtherObject() {
        if (isDestroyStart) {
            return;
        }
        if (!isDestroyWithObjectWithOskolok) {
            // Only deactivated. isLive stays true and the object stays in ArrDynamicObjClass.
            gameObject.SetActive(false);
        } else {
            createOskoloks();
        }
    }

    /* 
    * Can be override. height of impulse to part the object.
    */
    virtual public float getForceCollideObject(Collision2D collision) {
        // 2 large - 10...  small - 4-5
        float impact = collision.relativeVelocity.sqrMagnitude * 10;
        // impact is ten times the squared relative speed. Example: speed 2 gives 40, speed 3 gives
        // 90, compared against impactToDestroy and impactToCrack.
        return impact;
    }

    /* 
* Impulse power for bit pieces.
*/
    virtual public Vector2 getImpForOskoloks() {
        return new Vector2(1.6f, 2.1f);
    }
    /* 
* Rotation speed for new born pieces. 
*/
    virtual public Vector2 getRotationForOskoloks() {
        return new Vector2(0.1f, 0.3f);
    }

}
