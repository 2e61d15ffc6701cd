/*
 * Each frame shrinks the local y scale from 1 by step. Once i reaches zero or below, it calls
 * lineSmall on the parent's ClassCutLine on every frame after that; with step 0.06 that is from
 * the 17th frame.
 */
using UnityEngine;

public class ClassLine : ClassBaseGameObject
{
    private float i = 1;
    public float step = 0.06f;

    public override void Start()
    {
        base.Start ();
    }

    public override void Update()
    {
        base.Update();

        if ((i -= step) > 0)
        {
            transform.localScale = new Vector2(transform.localScale.x, i);
        }
        else
        {
            transform.parent.GetComponent<ClassCutLine>().lineSmall();
        }
    }
}
