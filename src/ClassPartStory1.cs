/*
 * Overrides Start only to call the ClassBasePartStory Start.
 */
using UnityEngine;

public class ClassPartStory1 : ClassBasePartStory
{
    public override void Start()
    {
        base.Start();
    }
}
