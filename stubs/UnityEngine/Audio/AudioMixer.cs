// Stand-in for UnityEngine.Audio.AudioMixer and AudioMixerGroup (Unity engine): the groups "Master", "music"
// and "sound", and the exposed volumes "musicValume" and "soundsValume" (0 dB); SetFloat holds the value.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Audio {
	public class AudioMixerGroup : Object {
		public AudioMixer audioMixer { get; internal set; }
	}

	public class AudioMixer : Object {
		private List<AudioMixerGroup> groups = new List<AudioMixerGroup>();
		private Dictionary<string, float> exposed = new Dictionary<string, float>();

		public AudioMixer(){
			foreach(string group in new[] { "Master", "music", "sound" }){
				groups.Add(new AudioMixerGroup { name = group, audioMixer = this });
			}
			exposed["musicValume"] = 0f;
			exposed["soundsValume"] = 0f;
		}

		// The groups whose name holds subPath.
		public AudioMixerGroup[] FindMatchingGroups(string subPath){
			return groups.Where(g => g.name.IndexOf(subPath, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
		}

		public bool SetFloat(string name, float value){
			if(!exposed.ContainsKey(name)){
				return false;
			}
			exposed[name] = value;
			return true;
		}

		public bool GetFloat(string name, out float value){
			return exposed.TryGetValue(name, out value);
		}
	}
}
