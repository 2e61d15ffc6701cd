/*
 * Wraps an AudioSource on its own GameObject, routed to the first sound group of a shared mixer
 * loaded from resources. GetSoundByName builds an instance that stays alive until a play call asks
 * for self-destruction. The static Play overloads create a fresh object that by default destroys
 * itself once its clip stops playing. The overload taking an existing AudioSource plays on that
 * source directly, and SetIsMute drives the mixer's volume parameter.
 */
using UnityEngine;
using UnityEngine.Audio;

public class ClassSound : MonoBehaviour {

	public AudioSource audioSours;
	bool isDestroyAfterOver;

	public static AudioMixer Mixer = Resources.Load("MyAudioMixer") as AudioMixer;

	public static ClassSound GetSoundByName(string nameClip) {
		AudioClip audioClip = GetAudioclipByName(nameClip);
		ClassSound sound = new GameObject(audioClip.name).AddComponent<ClassSound>();
		sound.audioSours = sound.gameObject.AddComponent<AudioSource>();
		sound.audioSours.clip = audioClip;
		sound.audioSours.outputAudioMixerGroup = Mixer.FindMatchingGroups("sound")[0];
		return sound;
	}


	/// <summary>
	/// The default isDestroyAfterOver is true, so callers that reuse an instance pass false.
	/// </summary>
	public void play(float volume = 0.5f, bool isDestroyAfterOver = true, bool isLoop = false) {
		this.isDestroyAfterOver = isDestroyAfterOver;
		audioSours.volume = volume;
		audioSours.loop = isLoop;
		audioSours.Play();
	}

	public void setVolume(float volume = 0.5f) {
		audioSours.volume = volume;
	}

	public void stop() {
		audioSours.Stop();
	}

	/// <summary>
	/// This runs every physics step; with the flag set, a finished clip or a stop() call leads to
	/// the whole object being destroyed.
	/// </summary>
	void FixedUpdate() {
		if (isDestroyAfterOver && !audioSours.isPlaying) {
			DestroyObject(gameObject);
		}
	}

	public static AudioClip GetAudioclipByName(string nameClip) {
		return Resources.Load(nameClip) as AudioClip;
	}

	/// <summary>
	/// A null clip leaves the given source untouched and silent.
	/// </summary>
	public static void Play(AudioClip clip, AudioSource audioS, float volume = 0.5f, bool isLoop = false) {
		if (clip != null) {
			audioS.outputAudioMixerGroup = Mixer.FindMatchingGroups("sound")[0];
			audioS.clip = clip;
			audioS.volume = volume;
			audioS.loop = isLoop;
			audioS.Play();
		}
	}
	void play(AudioClip clip, float volume = 0.5f, bool isDestroyAfterOver = true, bool isLoop = false) {
		this.isDestroyAfterOver = isDestroyAfterOver;
		audioSours = gameObject.AddComponent<AudioSource>();
		audioSours.outputAudioMixerGroup = Mixer.FindMatchingGroups("sound")[0];
		audioSours.clip = clip;
		audioSours.volume = volume;

		audioSours.loop = isLoop;
		audioSours.Play();
	}
	public static ClassSound Play(string nameClip, float volume=0.5f, bool isLoop=false) {
		AudioClip audioClip = Resources.Load(nameClip) as AudioClip;
		return Play(audioClip, volume, isLoop, true);
	}

	public static ClassSound Play(AudioClip clip, float volume = 0.5f, bool isLoop = false, bool isDestroyAfterOver = true) {
		ClassSound sound = new GameObject("ClassSound").AddComponent<ClassSound>();
		sound.play(clip, volume, isDestroyAfterOver, isLoop);
		return sound;
	}

	public static void SetIsMute(bool isMute) {
		if (isMute) {
			// -80 dB silences the group; 0 dB restores it to unity gain.
			Mixer.SetFloat("soundsValume", -80);
		} else {
			Mixer.SetFloat("soundsValume", 0);
		}
	}
}
