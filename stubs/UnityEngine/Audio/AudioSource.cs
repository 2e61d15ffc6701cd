// Stand-in for UnityEngine.AudioSource (Unity engine): holds its values; nothing is heard. A sound plays for its
// clip's length in real time (a blank clip at once); a looping one plays until it is stopped.
using UnityEngine.Audio;

namespace UnityEngine {
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public bool playOnAwake = true;
		public AudioMixerGroup outputAudioMixerGroup;
		public float time;
		private bool playing;

		public bool isPlaying {
			get { return playing && clip != null && (loop || time < clip.length); }
		}

		public void Play(){
			time = 0f;
			playing = true;
		}

		public void Stop(){
			time = 0f;
			playing = false;
		}

		void Awake(){
			if(playOnAwake && clip != null){
				Play();
			}
		}

		void Update(){
			if(!isPlaying){
				return;
			}
			time += Time.unscaledDeltaTime;
			if(loop && clip.length > 0f){
				time %= clip.length;
			}
		}
	}
}
