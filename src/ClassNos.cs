/*
 * Runs the base Start, then stops on frame 2 of nosFrames.
 */
using UnityEngine;

public class ClassNos : ClassBaseAnimation
{
    public override void Start()
    {
        base.Start();
        gotoAndStop("nosFrames", 2);
    }
}
