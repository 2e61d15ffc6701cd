/*
 * Dynamic object type that adds nothing to its base class.
 */
using UnityEngine;

public class ClassPlaka : ClassDynamicObjects {
}
