// Stand-in for UnityEngine.EventSystems (Unity engine): UIBehaviour, EventSystem, the event data and the
// handler interfaces the scripts implement. No events are routed: the host (the tests) calls the handlers.
namespace UnityEngine.EventSystems {
	public class UIBehaviour : MonoBehaviour {
		public virtual bool IsActive(){
			return isActiveAndEnabled;
		}
	}

	public class EventSystem : UIBehaviour {
	}

	public class BaseEventData {
		public BaseEventData(EventSystem eventSystem){
		}
	}

	public class PointerEventData : BaseEventData {
		public PointerEventData() : base(null){
		}

		public PointerEventData(EventSystem eventSystem) : base(eventSystem){
		}
	}

	public interface IEventSystemHandler {
	}

	public interface IPointerClickHandler : IEventSystemHandler {
		void OnPointerClick(PointerEventData eventData);
	}

	public interface IPointerDownHandler : IEventSystemHandler {
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler : IEventSystemHandler {
		void OnPointerUp(PointerEventData eventData);
	}

	public interface ISelectHandler : IEventSystemHandler {
		void OnSelect(BaseEventData eventData);
	}
}
