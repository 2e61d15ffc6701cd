/*
 * Base for objects the player selects by clicking, with selection shown by a "Light" child sprite.
 * Start adds each selectable instance to a shared list and subscribes it to empty-place clicks,
 * which unselect it; destroy undoes both. A click toggles selection, optionally only inside the
 * colliders of the areaMouseReact child. IsAnySelected is a single shared flag that other
 * controllers read to ignore input.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class ClassMouseSelectedObjects : ClassSimpleObject
{

	public static ArrayList ArrMouseSelectedObjects = new ArrayList ();

	/// <summary>
	/// Set by any setSelect and cleared by any setUnselect, so it reflects the latest change rather
	/// than a count of selected objects.
	/// </summary>
	public static bool IsAnySelected = false;
	[HideInInspector]	public bool isSelected;

	[HideInInspector]	public GameObject lightObject;
	[HideInInspector]	public Collider2D[] arrAreasMouseReact;
	public bool isMouseReactOnlyArea;


	public bool isNoForeSelect;	//dont work alone

	public override void Start ()
	{
		base.Start ();

		// Objects with isNoForeSelect skip this setup, so they have no lightObject, are not in the
		// list, and are ignored by OnMouseDown.
		if (!isNoForeSelect) {




			lightObject = transform.FindChild ("Light").gameObject;

			Material mat = Resources.Load ("ExposureCThree", typeof(Material))as Material;
			lightObject.GetComponent<SpriteRenderer> ().sharedMaterial = mat;

			lightObject.SetActive (false);

			arrAreasMouseReact = transform.FindChild ("areaMouseReact").gameObject.GetComponents <Collider2D> ();

			ArrMouseSelectedObjects.Add (this);

			NotificationCenter.getI.addCallback (ClassControllerMouseObjects.EVENT_MOUSE_DOWN_ON_EMPTY_PLACE, mouseDownOnEmpty);

		}


	}

	public static void UnselectAll ()
	{
		foreach (ClassMouseSelectedObjects item in ArrMouseSelectedObjects) {

			item.setUnselect ();
		}
	}

	public virtual void mouseDownOnEmpty (object sender)
	{
		if (ClassLevelController.IsGamePlayPause) {
			return;
		}

		if (isSelected) {
			setUnselect ();

		}
	}

	public virtual void OnMouseDown ()
	{	
		if (isPause) {
			return;
		}
		
		if (isNoForeSelect) {
			return;
		}
		
		
		
		
		
		bool isReact = true;
		
		// When the flag is off or no areas exist, any click on the object's own collider counts.
		if (isMouseReactOnlyArea && arrAreasMouseReact != null && arrAreasMouseReact.Length > 0) {
			
			isReact = false;
			
			Vector2 pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			
			foreach (Collider2D collider in arrAreasMouseReact) {
				
				
				
				if (collider.OverlapPoint (pos)) {
					isReact = true;				
					break;
				}
			}
			
		}
		
		
		if (isReact) {
			if (isSelected) {
				setUnselect ();
				
			} else {
				setSelect ();
			}
			
			
		}
		


	}

	public virtual void OnMouseUp ()
	{	
		if (isPause) {
			return;
		}

	}



	public virtual void setSelect ()
	{
		setLight ();

		isSelected = true;
		IsAnySelected = true;
		
		// Also tells ClassControllerMouseObjects that this press was not on empty space.
		ClassControllerMouseObjects.ControllerMouseObjects.selectMouseReactObject(this);
	}

	public void setLight ()
	{
	
		lightObject.SetActive (true);

	}

	public void setUnlight ()
	{
		lightObject.SetActive (false);

	}

	public virtual void setUnselect ()
	{
		setUnlight ();

		isSelected = false;


		
		IsAnySelected = false;
	}





	public override void Update ()
	{
		base.Update ();
	}

	public override void destroy ()
	{
		NotificationCenter.getI.removeCallback (ClassControllerMouseObjects.EVENT_MOUSE_DOWN_ON_EMPTY_PLACE, mouseDownOnEmpty);
		
		ArrMouseSelectedObjects.Remove (this);
		
		base.destroy ();
	}

}
