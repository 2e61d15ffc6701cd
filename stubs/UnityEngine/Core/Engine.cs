// Stand-in for the Unity engine's player loop: the host's part. It steps frames in game time, runs the
// messages, coroutines, Invoke and destroys, sends the pointer to colliders and loads scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

[assembly: InternalsVisibleTo("Game.Tests")]
[assembly: InternalsVisibleTo("example")]

namespace UnityEngine {
	/// <summary>
	/// Drives the whole stub from the host, and no game code calls it directly. Step advances one
	/// frame and applies pending scene loads at both ends. Between those it runs Start for new
	/// components, FixedUpdate while fixed time is owed, pointer messages, Update, due coroutines,
	/// Invoke calls, end-of-frame coroutines and queued destroys. Run and RunUntil repeat Step, and
	/// Reset clears every static list and then calls the OnReset actions.
	/// </summary>
	internal static class Engine {
		/// <summary>
		/// Every frame lasts exactly this long, unlike Unity's measured frame times.
		/// </summary>
		public const float FrameTime = 0.02f;
		// Times are compared within this, so sums of float frame steps reach their due time.
		private const float Epsilon = 0.0001f;
		public static readonly List<string> Log = new List<string>();

		private static List<GameObject> objects = new List<GameObject>();
		private static List<Coroutine> coroutines = new List<Coroutine>();
		private static List<InvokeCall> invokes = new List<InvokeCall>();
		private static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		private static List<Action> resets = new List<Action>();
		private static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		private static float fixedTime;
		private static GameObject mouseTarget;

		private class InvokeCall {
			public MonoBehaviour owner;
			public string method;
			public float time;
		}

		public static void Write(string line){
			Console.WriteLine(line);
			Log.Add(line);
		}

		public static void OnReset(Action action){
			resets.Add(action);
		}

		public static void Reset(){
			foreach(GameObject go in objects){
				go.destroyed = true;
				go.components.ForEach(c => c.destroyed = true);
			}
			objects.Clear();
			coroutines.Clear();
			invokes.Clear();
			destroys.Clear();
			Log.Clear();
			mouseTarget = null;
			fixedTime = 0f;
			Time.reset();
			Input.reset();
			Application.platform = RuntimePlatform.LinuxPlayer;
			PlayerPrefs.DeleteAll();
			SceneManager.reset();
			Resources.reset();
			foreach(Action reset in resets){
				reset();
			}
		}

		public static void Run(float seconds){
			int frames = Mathf.RoundToInt(seconds / FrameTime);
			for(int i = 0; i < frames; i++){
				Step();
			}
		}

		public static bool RunUntil(Func<bool> condition, float maxSeconds){
			for(float t = 0f; t < maxSeconds; t += FrameTime){
				if(condition()){
					return true;
				}
				Step();
			}
			return condition();
		}

		public static void Step(){
			SceneManager.applyLoad();
			Time.beginFrame(FrameTime);
			foreach(Component c in liveComponents()){
				if(!c.started && isRunning(c)){
					c.started = true;
					CallMessage(c, "Start", null, false);
				}
			}
			fixedTime += Time.deltaTime;
			while(Time.timeScale > 0f && fixedTime >= Time.fixedDeltaTime - Epsilon){
				fixedTime -= Time.fixedDeltaTime;
				callAll("FixedUpdate");
				resume(c => c.waiting is WaitForFixedUpdate);
			}
			sendPointer();
			// No LateUpdate pass follows, unlike Unity's loop.
			callAll("Update");
			resume(c => isDue(c.waiting));
			foreach(InvokeCall call in invokes.ToArray()){
				if(call.time <= Time.time + Epsilon && invokes.Remove(call) && call.owner){
					Invoke(call.owner, call.method, null);
				}
			}
			resume(c => c.waiting is WaitForEndOfFrame);
			foreach(KeyValuePair<Object, float> d in destroys.ToArray()){
				if(d.Value <= Time.time + Epsilon){
					destroys.Remove(d);
					if(d.Key){
						DestroyNow(d.Key);
					}
				}
			}
			SceneManager.applyLoad();
		}

		public static IEnumerable<GameObject> SceneObjects(){
			return objects.Where(go => !go.destroyed && !go.isAsset).ToArray();
		}

		private static Component[] liveComponents(){
			return SceneObjects().SelectMany(go => go.components).ToArray();
		}

		private static bool isRunning(Component c){
			return !c.destroyed && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled);
		}

		private static void callAll(string message){
			foreach(Component c in liveComponents()){
				if(c.started && isRunning(c)){
					CallMessage(c, message, null, false);
				}
			}
		}

		private static MethodInfo findMethod(Type type, string name, int args){
			string key = type.FullName + ":" + name + ":" + args;
			if(methods.TryGetValue(key, out MethodInfo found)){
				return found;
			}
			for(Type t = type; t != null && found == null; t = t.BaseType){
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args);
			}
			methods[key] = found;
			return found;
		}

		public static object Invoke(Component target, string name, object value){
			MethodInfo m = findMethod(target.GetType(), name, 1) ?? findMethod(target.GetType(), name, 0);
			return m == null ? null : invoke(target, m, value);
		}

		private static object invoke(Component target, MethodInfo m, object value){
			try{
				return m.Invoke(target, m.GetParameters().Length == 1 ? new object[]{ value } : null);
			}catch(TargetInvocationException e){
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				return null;
			}
		}

		public static bool CallMessage(Component target, string name, object value, bool withValue){
			MethodInfo m = (withValue ? findMethod(target.GetType(), name, 1) : null) ?? findMethod(target.GetType(), name, 0);
			if(m == null || target is Transform){
				return false;
			}
			if(invoke(target, m, value) is IEnumerator routine && target is MonoBehaviour mb){
				StartCoroutine(mb, routine);
			}
			return true;
		}

		private static void sendPointer(){
			Input.beginFrame();
			GameObject over = null;
			if(Camera.main != null){
				Vector2 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				Collider2D top = null;
				foreach(Collider2D c in Object.FindObjectsOfType<Collider2D>()){
					if(c.OverlapPoint(point) && (top == null || c.transform.position.z <= top.transform.position.z)){
						top = c;
					}
				}
				over = top == null ? null : top.gameObject;
			}
			if(Input.GetMouseButtonDown(0) && over != null){
				mouseTarget = over;
				over.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
			}
			if(over != null){
				over.SendMessage("OnMouseOver", SendMessageOptions.DontRequireReceiver);
			}
			if(mouseTarget != null && Input.GetMouseButton(0)){
				mouseTarget.SendMessage("OnMouseDrag", SendMessageOptions.DontRequireReceiver);
			}
			if(mouseTarget != null && Input.GetMouseButtonUp(0)){
				mouseTarget.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
				mouseTarget = null;
			}
		}

		public static void Register(GameObject go){
			objects.Add(go);
		}

		public static void ComponentAdded(Component c){
			if(c.gameObject.activeInHierarchy){
				awake(c);
			}
		}

		private static void awake(Component c){
			if(!c.awoken){
				c.awoken = true;
				CallMessage(c, "Awake", null, false);
			}
		}

		/// <summary>
		/// Deactivation stops the object's coroutines, as in Unity, but no OnEnable or OnDisable
		/// message is sent here or anywhere else.
		/// </summary>
		public static void ActivationChanged(GameObject go, bool active){
			if(active != go.activeInHierarchy){
				return;
			}
			if(active){
				Array.ForEach(go.components.ToArray(), awake);
			}else{
				coroutines.RemoveAll(r => r.owner.gameObject == go);
			}
			foreach(Transform child in go.transform){
				if(child.gameObject.activeSelf){
					ActivationChanged(child.gameObject, active);
				}
			}
		}

		public static GameObject CloneTree(GameObject source, Action<Transform> place){
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = copyObject(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach(KeyValuePair<Object, Object> pair in map){
				if(pair.Value is Component c && !(c is Transform)){
					copyFields((Component)pair.Key, c, map);
				}
			}
			place?.Invoke(copy.transform);
			copy.isAsset = false;
			if(copy.activeInHierarchy){
				ActivationChanged(copy, true);
			}
			return copy;
		}

		private static GameObject copyObject(GameObject source, Transform parent, Dictionary<Object, Object> map){
			GameObject copy = new GameObject(source.name, source.transform is RectTransform);
			copy.isAsset = true;
			copy.SetActive(source.activeSelf);
			copy.tag = source.tag;
			map[source] = copy;
			Transform from = source.transform, to = copy.transform;
			map[from] = to;
			if(from is RectTransform rect){
				((RectTransform)to).rect = rect.rect;
			}
			to.SetParent(parent, false);
			to.localPosition = from.localPosition;
			to.localRotation = from.localRotation;
			to.localScale = from.localScale;
			foreach(Component c in source.components.Skip(1)){
				Component cc;
				if(c is MonoBehaviour){
					cc = (Component)Activator.CreateInstance(c.GetType(), true);
					((Behaviour)cc).enabled = ((Behaviour)c).enabled;
				}else{
					cc = (Component)c.cloneObject();
					cc.awoken = cc.started = false;
				}
				cc.attach(copy);
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach(Transform child in from){
				copyObject(child.gameObject, to, map);
			}
			// The root stays out of the scene until it is placed.
			copy.isAsset = parent == null;
			return copy;
		}

		private static void copyFields(Component from, Component to, Dictionary<Object, Object> map){
			bool script = to is MonoBehaviour;
			for(Type t = to.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType){
				foreach(FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)){
					// Only public, non-NonSerialized script fields are copied, while Unity also
					// copies private fields marked SerializeField, which are skipped here.
					if(script && (!f.IsPublic || f.IsNotSerialized)){
						continue;
					}
					f.SetValue(to, remap(f.GetValue(from), map));
				}
			}
		}

		private static object remap(object value, Dictionary<Object, Object> map){
			if(value is Object o){
				return map.TryGetValue(o, out Object copy) ? copy : o;
			}
			if(value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType())){
				Array copy = (Array)array.Clone();
				for(int i = 0; i < copy.Length; i++){
					copy.SetValue(remap(copy.GetValue(i), map), i);
				}
				return copy;
			}
			if(value is IList list && value.GetType().IsGenericType && typeof(Object).IsAssignableFrom(value.GetType().GetGenericArguments()[0])){
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach(object item in list){
					copy.Add(remap(item, map));
				}
				return copy;
			}
			return value;
		}

		public static void QueueDestroy(Object obj, float delay){
			destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		public static void DestroyNow(Object obj){
			if(obj is GameObject go){
				foreach(Transform child in go.transform){
					DestroyNow(child.gameObject);
				}
				foreach(Component c in go.components.ToArray()){
					destroyComponent(c);
				}
				go.transform.detach();
				objects.Remove(go);
			}else if(obj is Component c){
				destroyComponent(c);
				c.gameObject.components.Remove(c);
			}
			obj.destroyed = true;
		}

		private static void destroyComponent(Component c){
			if(c.destroyed){
				return;
			}
			if(c.awoken){
				CallMessage(c, "OnDestroy", null, false);
			}
			c.destroyed = true;
			coroutines.RemoveAll(r => r.owner == c);
			invokes.RemoveAll(i => i.owner == c);
		}

		public static void UnloadScene(){
			foreach(GameObject go in SceneObjects()){
				if(go.transform.parent == null && !go.keepOnLoad && !go.destroyed){
					DestroyNow(go);
				}
			}
		}

		public static void AddInvoke(MonoBehaviour owner, string method, float time){
			invokes.Add(new InvokeCall { owner = owner, method = method, time = Time.time + time });
		}

		public static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine){
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			c.stack.Push(routine);
			coroutines.Add(c);
			advance(c);
			return c;
		}

		public static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match){
			coroutines.RemoveAll(c => c.owner == owner && match(c));
		}

		private static bool isDue(object waiting){
			switch(waiting){
				case WaitForSeconds w: return w.until <= Time.time + Epsilon;
				case WaitForSecondsRealtime w: return w.until <= Time.unscaledTime + Epsilon;
				case Coroutine c: return c.done;
				case WaitForFixedUpdate _: return false;
				case WaitForEndOfFrame _: return false;
				default: return true;
			}
		}

		private static void resume(Func<Coroutine, bool> ready){
			foreach(Coroutine c in coroutines.ToArray()){
				if(coroutines.Contains(c) && !c.fresh && ready(c)){
					advance(c);
				}
			}
			foreach(Coroutine c in coroutines){
				c.fresh = false;
			}
		}

		private static void advance(Coroutine c){
			c.fresh = true;
			while(c.stack.Count > 0){
				IEnumerator top = c.stack.Peek();
				if(!top.MoveNext()){
					c.stack.Pop();
					continue;
				}
				object current = top.Current;
				if(current is IEnumerator nested){
					c.stack.Push(nested);
					continue;
				}
				if(current is WaitForSeconds ws){
					ws.until = Time.time + ws.seconds;
				}else if(current is WaitForSecondsRealtime wr){
					wr.until = Time.unscaledTime + wr.seconds;
				}
				c.waiting = current;
				return;
			}
			c.done = true;
			coroutines.Remove(c);
		}
	}
}
