// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour (Unity engine): coroutines, Invoke, print.
using System;
using System.Collections;

namespace UnityEngine {
	/// <summary>
	/// Components forward to their GameObject, and StartCoroutine here runs even on an inactive
	/// object, where Unity logs an error and does not start it.
	/// </summary>
	public class Component : Object {
		private GameObject owner;
		internal bool awoken;
		internal bool started;

		internal void attach(GameObject go){
			owner = go;
		}

		public GameObject gameObject {
			get { return owner; }
		}

		public Transform transform {
			get { return owner.transform; }
		}

		public override string name {
			get { return owner.name; }
			set { owner.name = value; }
		}

		public string tag {
			get { return owner.tag; }
			set { owner.tag = value; }
		}

		public T GetComponent<T>(){
			return owner.GetComponent<T>();
		}

		public Component GetComponent(Type type){
			return owner.GetComponent(type);
		}

		public T[] GetComponents<T>(){
			return owner.GetComponents<T>();
		}

		public T GetComponentInParent<T>(){
			return owner.GetComponentInParent<T>();
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver){
			owner.SendMessage(methodName, value, options);
		}
	}

	public class Behaviour : Component {
		public bool enabled { get; set; } = true;

		public bool isActiveAndEnabled {
			get { return enabled && gameObject.activeInHierarchy; }
		}
	}

	public class MonoBehaviour : Behaviour {
		public Coroutine StartCoroutine(IEnumerator routine){
			return Engine.StartCoroutine(this, routine);
		}

		public Coroutine StartCoroutine(string methodName, object value = null){
			return Engine.StartCoroutine(this, (IEnumerator)Engine.Invoke(this, methodName, value));
		}

		public void StopCoroutine(IEnumerator routine){
			Engine.StopCoroutines(this, c => c.routine == routine);
		}

		public void StopCoroutine(Coroutine routine){
			Engine.StopCoroutines(this, c => c == routine);
		}

		public void Invoke(string methodName, float time){
			Engine.AddInvoke(this, methodName, time);
		}

		public static void print(object message){
			Debug.Log(message);
		}
	}
}
