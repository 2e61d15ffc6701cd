// Stand-in for UnityEngine.UI.Selectable and Button (Unity UI): interactable, the target image, onClick; a click
// (OnPointerClick, as the event system would send it) invokes onClick on an active, interactable button.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI {
	public class Selectable : UIBehaviour {
		public bool interactable = true;
		public Graphic targetGraphic;

		// As the editor sets it up, the target defaults to the Image on the same object.
		public Image image {
			get { return targetGraphic != null ? targetGraphic as Image : GetComponent<Image>(); }
			set { targetGraphic = value; }
		}
	}

	public class Button : Selectable, IPointerClickHandler {
		public class ButtonClickedEvent : UnityEvent {
		}

		private ButtonClickedEvent clicked = new ButtonClickedEvent();

		// Not copied by Instantiate: listeners added by code stay with this button.
		public ButtonClickedEvent onClick {
			get { return clicked; }
			set { clicked = value; }
		}

		public virtual void OnPointerClick(PointerEventData eventData){
			if(IsActive() && interactable){
				onClick.Invoke();
			}
		}
	}
}
