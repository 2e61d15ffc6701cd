// The base of every test: a fresh engine (objects, time, PlayerPrefs, stand-ins) and the game's static
// fields (and the lists they hold) as they were before the first test, a newly loaded mixer, a main
// camera, and helpers that place a scene's objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest {
	private static List<Tuple<FieldInfo, object, object[]>> statics;

	protected GameTest(){
		Engine.Reset();
		if(statics == null){
			statics = typeof(ClassPreloader).Assembly.GetTypes()
				.Where(t => t.Namespace == null && !t.ContainsGenericParameters)
				.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				.Where(f => !f.IsLiteral && !f.Name.Contains("<"))
				.Select(f => Tuple.Create(f, f.GetValue(null), (f.GetValue(null) as IList)?.Cast<object>().ToArray())).ToList();
		}
		foreach(Tuple<FieldInfo, object, object[]> s in statics){
			if(!s.Item1.IsInitOnly){
				s.Item1.SetValue(null, s.Item2);
			}
			if(s.Item2 is Array array){
				s.Item3.CopyTo(array, 0);
			}else if(s.Item2 is IList list){
				list.Clear();
				Array.ForEach(s.Item3, item => list.Add(item));
			}
		}
		ClassSound.Mixer = Resources.Load("MyAudioMixer") as UnityEngine.Audio.AudioMixer;
		PlaceCamera();
	}

	// A loaded scene starts empty; each scene holds its own main camera.
	protected static void PlaceCamera(){
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
	}

	// Builds an object inactive, lets the caller wire its fields, then activates it, as a scene load does.
	protected static T Place<T>(string name, Action<T> wire = null) where T : Component {
		GameObject go = new GameObject(name);
		go.SetActive(false);
		T component = go.AddComponent<T>();
		wire?.Invoke(component);
		go.SetActive(true);
		return component;
	}

	protected static T Add<T>(GameObject go, Action<T> wire = null) where T : Component {
		T component = go.AddComponent<T>();
		wire?.Invoke(component);
		return component;
	}

	protected static void Frames(int count = 1){
		for(int i = 0; i < count; i++){
			Engine.Step();
		}
	}
}
