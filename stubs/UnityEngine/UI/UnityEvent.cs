// Stand-in for UnityEngine.Events.UnityEvent and UnityAction (Unity engine): a list of listeners called in order.
using System.Collections.Generic;

namespace UnityEngine.Events {
	public delegate void UnityAction();

	public class UnityEvent {
		private List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call){
			listeners.Add(call);
		}

		public void RemoveAllListeners(){
			listeners.Clear();
		}

		public void Invoke(){
			foreach(UnityAction call in listeners.ToArray()){
				call();
			}
		}
	}
}
