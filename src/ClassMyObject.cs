/*
 * Keeps a static registry of live instances so the whole set can be moved out of view and back.
 * Each instance adds itself in Start and removes itself when destroyed.
 * ActionBeforCreateBackground saves each object's active state and local position, then moves it
 * to (0, 9999). ActionAfterCreateBackground restores only the objects that were active, using
 * those saved values, so the calls go in that order.
 */
using UnityEngine;
using System.Collections;

public class ClassMyObject : ClassBaseObject
{
    public static ArrayList ArrMyObject = new ArrayList();
    private Vector2 startPosBeforCreateBackground;
    private bool isActiveInStart = true;
    public override void Start()
    {
        base.Start();
        ArrMyObject.Add(this);
    }

    public static void ActionBeforCreateBackground()
    {
        foreach (ClassMyObject instance in ArrMyObject)
        {
            instance.actionBeforCreateBackground();
        }
    }

    public virtual void actionBeforCreateBackground()
    {
        isActiveInStart = gameObject.activeSelf;
        startPosBeforCreateBackground = transform.localPosition;
        transform.localPosition = new Vector2(0, 9999);
    }

    public static void ActionAfterCreateBackground()
    {
        foreach (ClassMyObject instance in ArrMyObject)
        {
            instance.actionAfterCreateBackground();
        }
    }

    public virtual void actionAfterCreateBackground()
    {
        if (isActiveInStart)
        {
            // Objects that were inactive at the first call stay at (0, 9999).
            transform.localPosition = startPosBeforCreateBackground;
        }
    }

    public virtual void destroy()
    {
        ArrMyObject.Remove(this);
        if (ArrMyObject.Count <= 0)
        {
        }
    }

    void OnDestroy()
    {
        destroy();
    }	
}
