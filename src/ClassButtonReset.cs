/*
 * Button whose behaviour is all inherited unchanged from ClassBaseButton.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ClassButtonReset : ClassBaseButton {
}
