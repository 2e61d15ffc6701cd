/*
 * A ClassDynamicObjects subtype that adds no members of its own.
 */
using UnityEngine;

public class ClassSimpleObject : ClassDynamicObjects {

}
