/*
 * Decides whether a mouse press landed on empty space. selectMouseReactObject sets a flag. When
 * the level controller's EVENT_MOUSE_DOWN arrives with the flag unset, it posts
 * EVENT_MOUSE_DOWN_ON_EMPTY_PLACE. The flag is then reset for the next press. This works only if a
 * selection call comes before that event for the same press.
 */
using UnityEngine;


public class ClassControllerMouseObjects : MonoBehaviour
{
	public static ClassControllerMouseObjects ControllerMouseObjects;


	public static string EVENT_MOUSE_DOWN_ON_EMPTY_PLACE = "EVENT_MOUSE_DOWN_ON_EMPTY_PLACE";





	void Start ()
	{
		NotificationCenter.getI.addCallback (ClassLevelController.EVENT_MOUSE_DOWN, mouseDownOnDisplay);
	}

	bool isMouseReactObjectSelected;


	void Awake ()
	{
		ControllerMouseObjects = this;
	}

	void mouseDownOnDisplay (object sender)
	{
		if (ClassLevelController.IsGamePlayPause) {
			return;
		}

		if (!isMouseReactObjectSelected) {

			NotificationCenter.getI.postNotification (EVENT_MOUSE_DOWN_ON_EMPTY_PLACE, this);

		}
		isMouseReactObjectSelected = false;

	}

	public void selectMouseReactObject (ClassMouseSelectedObjects mouseReactObject)
	{
		isMouseReactObjectSelected = true;
	}

	public void unselectMouseReactObject (ClassMouseSelectedObjects mouseReactObject)
	{
	}

	void OnDestroy ()
	{
		NotificationCenter.getI.removeCallback (ClassLevelController.EVENT_MOUSE_DOWN, mouseDownOnDisplay);
		ControllerMouseObjects = null;
	}

}
