using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/* Dynamic objects with own physic - ball, square, penguin, some bug and animal and trap. 
* 
*/
public class ClassDynamicObjects : ClassStaticObjects {
    /// <summary>
    /// Static, so it outlives scenes. Entries leave only through destroy(), which is why
    /// SetAllToSleep checks each entry for null.
    /// </summary>
    static public ArrayList
        ArrDynamicObjClass = new ArrayList();

    /// <summary>
    /// Highest speed reported by any object with isCalculateMaxSpeed. It is never reset here.
    /// </summary>
    static public float
        MaxSpeed = 0;

    bool
        isStartVeter = false;

    [HideInInspector]
    public bool
        isInWater = false;
    public float
        kVeter = 1;

    public bool
        isTestOutScreen = true;

    public bool
        isReactOnVeter = true;

    public bool isCalculateMaxSpeed = true;

    public bool isSleepInFirst = true; // will be to sleep - after 50 collide / die or after instantiate. 

    override public void Start() {
        base.Start();

        // Marks the body as really dynamic, so SetRealDymanic makes it non-kinematic.
        isRealDynamicBody = true;
        ArrDynamicObjClass.Add(this);

    }
    // common functions.
    /* 
* Put all objects (ball, penguins etc) to sleep - for box2d physic engine. For example and optimisation - call after load scene, 
* for 1-2 secconds.
*/
    static public void SetAllToSleep() {
        foreach (ClassDynamicObjects dO in ArrDynamicObjClass) {
            // Only objects with isSleepInFirst are put to sleep.
            if (dO != null && dO.body != null && dO.isSleepInFirst) {

                dO.body.Sleep();
            }
        }
    }
    static public void SetAllWakeUp() {
        foreach (ClassDynamicObjects dO in ArrDynamicObjClass) {
        }
    }
    /* 
* Fixed update - test for sleep and destroy. OPtimisation
*/
    override public void FixedUpdate() {
        base.FixedUpdate();
        // Kinematic or bodiless objects skip the speed clamp and the out-of-screen test, so this
        // path never removes them.
        if (body != null && !body.isKinematic) {
            float ms = body.velocity.magnitude;
            // Speeds below 0.01 are zeroed so nearly still bodies stop drifting. An exact 0 is
            // left untouched.
            if (ms != 0 && ms < 0.01f) {
                body.velocity = new Vector2(0, 0);
            }

            // Uses the speed measured before the clamp above.
            if (isCalculateMaxSpeed && ms > MaxSpeed) MaxSpeed = ms;


            if (isTestOutScreen) {

                testOutScreen();

            }
        }
    }

    static public void StartOrStopVeterAll(bool isStart) {
        foreach (ClassDynamicObjects dO in ArrDynamicObjClass) {
            dO.startOrStopVeter(isStart);
        }
    }

    void startOrStopVeter(bool isStart) {
        isStartVeter = isStart;
    }

    /* 
* Set all object dynamic to not kinematic or previous kinamatic. Call it after escape from quit. Not use anymore - 
* all dynamic will be sleep..
*/
    static public void SetRealDymanic() {
        foreach (ClassDynamicObjects dO in ArrDynamicObjClass) {
            if (dO.body) {
                // Kinematic exactly when isRealDynamicBody is false.
                dO.body.isKinematic = !dO.isRealDynamicBody;
            }

        }
    }

    /* 
    * For all object. Remove data about object, when object was destroy (destroy a function).
    */
    override public void destroy() {
        // Removed from the static list first, so list walks no longer reach this object.
        ArrDynamicObjClass.Remove(this);
        base.destroy();
    }

}
