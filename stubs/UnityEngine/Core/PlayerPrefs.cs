// Stand-in for UnityEngine.PlayerPrefs, Debug and HideInInspector (Unity engine): prefs kept in memory, log to the console.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// Prefs live only in memory and Save writes nothing, where Unity persists them; Debug writes
	/// to the console.
	/// </summary>
	public static class PlayerPrefs {
		private static Dictionary<string, object> values = new Dictionary<string, object>();

		private static T get<T>(string key, T defaultValue){
			return values.TryGetValue(key, out object v) && v is T t ? t : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0){
			return get(key, defaultValue);
		}

		public static float GetFloat(string key, float defaultValue = 0f){
			return get(key, defaultValue);
		}

		public static string GetString(string key, string defaultValue = ""){
			return get(key, defaultValue);
		}

		public static void SetInt(string key, int value){
			values[key] = value;
		}

		public static void SetFloat(string key, float value){
			values[key] = value;
		}

		public static void SetString(string key, string value){
			values[key] = value;
		}

		public static void DeleteAll(){
			values.Clear();
		}

		public static void Save(){
		}
	}

	public static class Debug {
		public static void Log(object message){
			Engine.Write(message == null ? "Null" : message.ToString());
		}

		public static void LogError(object message){
			Engine.Write("Error: " + message);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute {
	}
}
