/*
 * Plays background music through one lazily created object that persists across scenes. The
 * Instance getter builds it when none exists, and Awake keeps it across loads and adds the
 * AudioSource. PlayMusic restarts only for a different clip, so repeating a call with the same
 * clip leaves playback, volume and loop unchanged.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ClassMusic : MonoBehaviour {
    private AudioSource audioSours;
    static ClassMusic Music;
    private static string NameCurrentMus = string.Empty;

    private static ClassMusic Instance {
        get {
            if (Music == null) {
                Music = new GameObject("ClassMusic").AddComponent<ClassMusic>();
            }
            return Music;
        }
    }

    public static void SetIsMute(bool isMute) {
        if (isMute)
        {
            // Muting goes through the shared mixer parameter, so the AudioSource itself keeps
            // playing.
            ClassSound.Mixer.SetFloat("musicValume", -80);
        }
        else
        {
            ClassSound.Mixer.SetFloat("musicValume", 0);
        }
    }

    void Awake() {
        DontDestroyOnLoad(this);
        audioSours = gameObject.AddComponent<AudioSource>();
    }

    public static void PlayMusic(AudioClip clip, float volume = 1, bool isLooping = true) {
        // On first use Instance creates the object; AddComponent runs Awake at once, so audioSours
        // already exists here.
        if (clip!= Instance.audioSours.clip)
        {
            Instance.audioSours.Stop();
            Instance.audioSours.clip = clip;

            Instance.audioSours.volume = volume;
            Instance.audioSours.loop = isLooping;
            Instance.audioSours.Play();
            Instance.audioSours.outputAudioMixerGroup = ClassSound.Mixer.FindMatchingGroups("music")[0];
        }
    }

    public static void StopMusic() {
        print("ClassMusic StopMusic");
        // Clearing clip lets the next PlayMusic start again, even with the previous clip.
        if (Instance.audioSours.clip != null)
        {
            Instance.audioSours.Stop();
            Instance.audioSours.clip = null;
        }
    }
}
