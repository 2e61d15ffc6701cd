/*
 * Declares ClassLevelObject as a ClassDynamicObjects subclass that adds no members.
 */
using UnityEngine;

public class ClassLevelObject : ClassDynamicObjects {

}
