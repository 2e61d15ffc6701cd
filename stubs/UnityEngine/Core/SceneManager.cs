// Stand-in for UnityEngine.SceneManagement (Unity engine): the build's scene list and loads; a loaded scene starts empty.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager {
		/// <summary>
		/// A fixed list in this stub: Preloader, Level_1-s to Level_60-s, then five menu scenes;
		/// Unity takes the list from the build settings.
		/// </summary>
		internal static readonly List<string> BuildScenes = buildScenes();
		internal static event Action<Scene> Loaded;
		private static Scene active = scene(0);
		private static Scene? pending;

		private static List<string> buildScenes(){
			List<string> names = new List<string> { "Preloader" };
			for(int i = 1; i <= 60; i++){
				names.Add("Level_" + i + "-s");
			}
			names.AddRange(new[] { "Menu", "Selector", "Shop", "Story", "Credits" });
			return names;
		}

		private static Scene scene(int index){
			return new Scene { name = BuildScenes[index], buildIndex = index };
		}

		public static Scene GetActiveScene(){
			return active;
		}

		public static void LoadScene(string sceneName){
			int index = BuildScenes.IndexOf(sceneName);
			if(index < 0){
				Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			pending = scene(index);
		}

		public static void LoadScene(int sceneBuildIndex){
			if(sceneBuildIndex < 0 || sceneBuildIndex >= BuildScenes.Count){
				Debug.LogError("Cannot load scene: Invalid scene index " + sceneBuildIndex);
				return;
			}
			pending = scene(sceneBuildIndex);
		}

		internal static void applyLoad(){
			if(pending == null){
				return;
			}
			Engine.UnloadScene();
			active = pending.Value;
			pending = null;
			Engine.Write("Loaded scene " + active.name + " (" + active.buildIndex + ")");
			Loaded?.Invoke(active);
		}

		internal static void reset(){
			active = scene(0);
			pending = null;
			Loaded = null;
		}
	}
}
