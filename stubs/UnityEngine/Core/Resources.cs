// Stand-in for UnityEngine.Resources (Unity engine): views (prefabs) from Resources/<path>.json, blank art placeholders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine.Audio;

namespace UnityEngine {
	/// <summary>
	/// When the type allows a GameObject and the file exists, Load builds one from
	/// Resources/&lt;path&gt;.json beside the program. Otherwise it returns a new blank asset: an
	/// AudioClip for an untyped load, an AudioMixer for one fixed path, and the requested type for
	/// any other load. Unity would return null for a missing resource. Each path and type pair is
	/// built once and cached until Reset.
	/// </summary>
	public static class Resources {
		private static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path){
			return Load(path, typeof(Object));
		}

		public static Object Load(string path, Type systemTypeInstance){
			string key = path + "|" + systemTypeInstance.Name;
			if(!loaded.TryGetValue(key, out Object asset)){
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
				if(systemTypeInstance.IsAssignableFrom(typeof(GameObject)) && File.Exists(file)){
					asset = new View(JsonDocument.Parse(File.ReadAllText(file)).RootElement).build();
				}else{
					Type type = path == "MyAudioMixer" ? typeof(AudioMixer) : systemTypeInstance == typeof(Object) ? typeof(AudioClip) : systemTypeInstance;
					asset = (Object)Activator.CreateInstance(type);
					asset.name = path;
				}
				loaded[key] = asset;
			}
			return asset;
		}

		internal static void reset(){
			loaded.Clear();
		}

		// A view: {"name", "active", "tag", "rect": [w, h], "position"/"scale": [x, y, z],
		// "components": [{"type", "fields": {member: value}}], "children": [views]}. A value is a number,
		// string, bool, an array (vector, colour, rect or list), {"object": "child/path"} (a GameObject,
		// Transform or component of the view, "" for the root) or {"resource": "path"}.
		private class View {
			private JsonElement root;
			private GameObject top;
			private List<KeyValuePair<Component, JsonElement>> fields = new List<KeyValuePair<Component, JsonElement>>();

			public View(JsonElement root){
				this.root = root;
			}

			public GameObject build(){
				top = make(root, null);
				top.isAsset = true;
				foreach(KeyValuePair<Component, JsonElement> pair in fields){
					foreach(JsonProperty p in pair.Value.EnumerateObject()){
						set(pair.Key, p.Name, p.Value);
					}
				}
				return top;
			}

			private GameObject make(JsonElement e, Transform parent){
				GameObject go = new GameObject(e.GetProperty("name").GetString(), e.TryGetProperty("rect", out JsonElement rect));
				if(top == null){
					top = go;
					go.isAsset = true;
				}
				go.transform.SetParent(parent, false);
				if(e.TryGetProperty("rect", out rect)){
					((RectTransform)go.transform).rect = new Rect(-rect[0].GetSingle() / 2f, -rect[1].GetSingle() / 2f, rect[0].GetSingle(), rect[1].GetSingle());
				}
				if(e.TryGetProperty("position", out JsonElement pos)){
					go.transform.localPosition = (Vector3)convert(pos, typeof(Vector3));
				}
				if(e.TryGetProperty("scale", out JsonElement scale)){
					go.transform.localScale = (Vector3)convert(scale, typeof(Vector3));
				}
				if(e.TryGetProperty("tag", out JsonElement tag)){
					go.tag = tag.GetString();
				}
				if(e.TryGetProperty("active", out JsonElement active)){
					go.SetActive(active.GetBoolean());
				}
				if(e.TryGetProperty("components", out JsonElement components)){
					foreach(JsonElement c in components.EnumerateArray()){
						Component comp = go.AddComponent(findType(c.GetProperty("type").GetString()));
						if(c.TryGetProperty("fields", out JsonElement f)){
							fields.Add(new KeyValuePair<Component, JsonElement>(comp, f));
						}
					}
				}
				if(e.TryGetProperty("children", out JsonElement children)){
					foreach(JsonElement child in children.EnumerateArray()){
						make(child, go.transform);
					}
				}
				return go;
			}

			private static Type findType(string name){
				return typeof(View).Assembly.GetTypes().First(t => t.Name == name || t.FullName == name);
			}

			private void set(object target, string member, JsonElement value){
				const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
				for(Type t = target.GetType(); t != null; t = t.BaseType){
					FieldInfo f = t.GetField(member, all | BindingFlags.DeclaredOnly);
					if(f != null){
						f.SetValue(target, convert(value, f.FieldType));
						return;
					}
					PropertyInfo p = t.GetProperty(member, all | BindingFlags.DeclaredOnly);
					if(p != null){
						p.SetValue(target, convert(value, p.PropertyType));
						return;
					}
				}
				throw new MissingMemberException(target.GetType().Name, member);
			}

			private object convert(JsonElement v, Type type){
				if(v.ValueKind == JsonValueKind.Object){
					if(v.TryGetProperty("resource", out JsonElement res)){
						return Load(res.GetString(), type);
					}
					string path = v.GetProperty("object").GetString();
					Transform tr = path == "" ? top.transform : top.transform.Find(path);
					if(tr == null){
						throw new ArgumentException("No object " + path + " in view " + top.name);
					}
					return type == typeof(GameObject) ? (object)tr.gameObject : tr.GetComponent(type);
				}
				if(v.ValueKind == JsonValueKind.Array){
					float[] n = v.EnumerateArray().Where(x => x.ValueKind == JsonValueKind.Number).Select(x => x.GetSingle()).ToArray();
					if(type == typeof(Vector3)){
						return new Vector3(n[0], n[1], n.Length > 2 ? n[2] : 0f);
					}
					if(type == typeof(Vector2)){
						return new Vector2(n[0], n[1]);
					}
					if(type == typeof(Color)){
						return new Color(n[0], n[1], n[2], n.Length > 3 ? n[3] : 1f);
					}
					Type item = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
					IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(item));
					foreach(JsonElement x in v.EnumerateArray()){
						list.Add(convert(x, item));
					}
					if(!type.IsArray){
						return list;
					}
					Array array = Array.CreateInstance(item, list.Count);
					list.CopyTo(array, 0);
					return array;
				}
				if(type.IsEnum){
					return Enum.Parse(type, v.GetString());
				}
				switch(v.ValueKind){
					case JsonValueKind.String: return v.GetString();
					case JsonValueKind.True: return true;
					case JsonValueKind.False: return false;
					case JsonValueKind.Null: return null;
					default: return Convert.ChangeType(v.GetDouble(), type);
				}
			}
		}
	}
}
