/*
 * A ClassMyObject subtype that adds no members of its own.
 */
using UnityEngine;

public class ClassShipy : ClassMyObject {

}
