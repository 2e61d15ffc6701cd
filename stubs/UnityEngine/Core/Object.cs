// Stand-in for UnityEngine.Object (Unity engine): names, Unity's null rule, Instantiate, Destroy, finds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// Destroyed objects compare equal to null, as in Unity, and the hash is a per-instance id.
	/// ToString gives the short type name, where Unity gives the full one. Destroy with any delay
	/// is carried out by Engine at the end of a frame.
	/// </summary>
	public class Object {
		private static int NextId;
		private int id = ++NextId;
		internal bool destroyed;
		private string objectName;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		public override string ToString(){
			return name + " (" + GetType().Name + ")";
		}

		public override bool Equals(object other){
			return other is Object o && this == o;
		}

		public override int GetHashCode(){
			return id;
		}

		private static bool isNull(Object o){
			return (object)o == null || o.destroyed;
		}

		public static bool operator ==(Object a, Object b){
			bool an = isNull(a), bn = isNull(b);
			if(an || bn){
				return an && bn;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b){
			return !(a == b);
		}

		public static implicit operator bool(Object o){
			return !isNull(o);
		}

		internal virtual Object cloneObject(){
			Object copy = (Object)MemberwiseClone();
			copy.id = ++NextId;
			return copy;
		}

		public static Object Instantiate(Object original){
			if(original is GameObject go){
				return Engine.CloneTree(go, null);
			}
			if(original is Component c){
				GameObject copy = Engine.CloneTree(c.gameObject, null);
				return copy.GetComponents<Component>()[Array.IndexOf(c.gameObject.GetComponents<Component>(), c)];
			}
			Object asset = original.cloneObject();
			asset.name = original.name + "(Clone)";
			return asset;
		}

		public static Object Instantiate(Object original, Transform parent){
			GameObject go = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = Engine.CloneTree(go, tr => tr.SetParent(parent, false));
			return original is GameObject ? copy : copy.GetComponent(original.GetType());
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation){
			return Instantiate(original, position, rotation, null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent){
			GameObject go = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = Engine.CloneTree(go, tr => {
				tr.SetParent(parent, false);
				tr.position = position;
				tr.rotation = rotation;
			});
			return original is GameObject ? copy : copy.GetComponent(original.GetType());
		}

		public static T Instantiate<T>(T original) where T : Object {
			return (T)Instantiate((Object)original);
		}

		public static T Instantiate<T>(T original, Transform parent) where T : Object {
			return (T)Instantiate((Object)original, parent);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			return (T)Instantiate((Object)original, position, rotation);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object {
			return (T)Instantiate((Object)original, position, rotation, parent);
		}

		public static void Destroy(Object obj, float t = 0f){
			if(obj){
				Engine.QueueDestroy(obj, t);
			}
		}

		public static void DestroyObject(Object obj, float t = 0f){
			Destroy(obj, t);
		}

		public static void DontDestroyOnLoad(Object target){
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if(go != null){
				go.transform.root.gameObject.keepOnLoad = true;
			}
		}

		public static T[] FindObjectsOfType<T>() where T : Object {
			return FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
		}

		public static Object[] FindObjectsOfType(Type type){
			List<Object> found = new List<Object>();
			foreach(GameObject go in Engine.SceneObjects()){
				if(!go.activeInHierarchy){
					continue;
				}
				if(type.IsInstanceOfType(go)){
					found.Add(go);
				}
				foreach(Component c in go.components){
					if(type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)){
						found.Add(c);
					}
				}
			}
			return found.ToArray();
		}

		public static T FindObjectOfType<T>() where T : Object {
			return FindObjectsOfType<T>().FirstOrDefault();
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
