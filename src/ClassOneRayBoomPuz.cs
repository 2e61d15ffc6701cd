/*
 * Declares ClassOneRayBoomPuz, a ClassBaseAnimation subclass with no members.
 */
using UnityEngine;

public class ClassOneRayBoomPuz : ClassBaseAnimation
{
}
