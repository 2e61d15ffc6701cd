/*
 * A ClassBaseObject subtype that adds no members of its own.
 */
using UnityEngine;

public class ClassTextKids : ClassBaseObject{

}
