// Stand-in for UnityEngine.GameObject (Unity engine): components, activation, tags, finds and messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	/// <summary>
	/// GameObject.Find matches only an exact name, where Unity also accepts a slash-separated path.
	/// Tags are never checked against the defined tags, where Unity rejects an undefined tag with
	/// an error.
	/// </summary>
	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool keepOnLoad;
		internal bool isAsset;
		private bool active = true;
		private string objectTag = "Untagged";

		public GameObject() : this("New Game Object"){
		}

		public GameObject(string name) : this(name, false){
		}

		public GameObject(string name, params Type[] types) : this(name, false){
			foreach(Type t in types){
				AddComponent(t);
			}
		}

		internal GameObject(string name, bool asRect){
			this.name = name;
			Transform tr = asRect ? new RectTransform() : new Transform();
			tr.attach(this);
			components.Add(tr);
			Engine.Register(this);
		}

		public Transform transform {
			get { return (Transform)components[0]; }
		}

		public GameObject gameObject {
			get { return this; }
		}

		public string tag {
			get { return objectTag; }
			set { objectTag = value; }
		}

		public bool activeSelf {
			get { return active; }
		}

		public bool activeInHierarchy {
			get {
				if(!active || isAsset || destroyed){
					return false;
				}
				Transform p = transform.parent;
				return p == null || p.gameObject.activeInHierarchy;
			}
		}

		public bool CompareTag(string t){
			return objectTag == t;
		}

		public void SetActive(bool value){
			if(active == value){
				return;
			}
			bool was = activeInHierarchy;
			active = value;
			bool now = activeInHierarchy;
			if(was != now){
				Engine.ActivationChanged(this, now);
			}
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type){
			Component c = (Component)Activator.CreateInstance(type, true);
			c.attach(this);
			components.Add(c);
			Engine.ComponentAdded(c);
			return c;
		}

		public T GetComponent<T>(){
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type){
			foreach(Component c in components){
				if(type.IsInstanceOfType(c) && !c.destroyed){
					return c;
				}
			}
			return null;
		}

		public T[] GetComponents<T>(){
			return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray();
		}

		public T GetComponentInParent<T>(){
			for(Transform t = transform; t != null; t = t.parent){
				T c = t.gameObject.GetComponent<T>();
				if(c != null){
					return c;
				}
			}
			return default(T);
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver){
			bool received = false;
			foreach(Component c in components.ToArray()){
				if(!c.destroyed){
					received |= Engine.CallMessage(c, methodName, value, true);
				}
			}
			if(!received && options == SendMessageOptions.RequireReceiver){
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public void SendMessage(string methodName, SendMessageOptions options){
			SendMessage(methodName, null, options);
		}

		public static GameObject Find(string name){
			foreach(GameObject go in Engine.SceneObjects()){
				if(go.activeInHierarchy && go.name == name){
					return go;
				}
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag){
			return Engine.SceneObjects().Where(go => go.activeInHierarchy && go.tag == tag).ToArray();
		}
	}
}
