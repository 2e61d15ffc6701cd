/*
 * Declares ClassKoleso as a ClassSimpleObject subclass that adds no members.
 */
using UnityEngine;

public class ClassKoleso : ClassSimpleObject
{

}
