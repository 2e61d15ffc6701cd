/*
 * Game object type that adds nothing to its base class.
 */
using UnityEngine;

public class ClassPlatformLimit : ClassBaseGameObject {
}
