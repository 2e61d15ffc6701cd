/*
 * Sets up a level's ambient audio and background. Start adds an AudioSource, stores this instance
 * in the static FonLevel, starts playMus and attaches ClassFonElements to the scene object named
 * elementsFon. playMus picks looping clips by ranges of ClassLevelController.NumLevel. shot moves
 * every registered ClassMyObject out of view and renders the main camera into a sprite for this
 * object's SpriteRenderer. It then puts the objects back and destroys pelena.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ClassFonLevel : MonoBehaviour {
    public static ClassFonLevel FonLevel = null;
    private AudioSource audioSoursFonSounds;

    void Start() {
        audioSoursFonSounds = gameObject.AddComponent<AudioSource>();
        FonLevel = this;
        StartCoroutine (playMus());
        // GameObject.Find returns null when no active object is named elementsFon, and
        // AddComponent on that null then throws.
        GameObject fonElements = GameObject.Find ("elementsFon");
        fonElements.AddComponent<ClassFonElements> ();
    }

    private IEnumerator playMus() {
        // The loop body runs once, so playback starts after a single physics step.
        for (int n = 1; n < 2; n++)// ждем  прогрузки скрипта геттера
        {
            yield return new WaitForFixedUpdate();
        }

        AudioClip soundFon = null;
        AudioClip musicFon = null;
        // Levels up to 22 get an ambient clip at 0.5 and music at 1. Levels 42 and above get music
        // only. Levels 23 to 41 get their own pair.
        if (ClassLevelController.NumLevel <= 22) {//лето
            soundFon = Resources.Load ("Sounds/Level/Фон/letoFon") as AudioClip;
            musicFon = Resources.Load ("Sounds/Level/Фон/musLeto") as AudioClip;
            ClassSound.Play (soundFon, 0.5f, true);
            ClassMusic.PlayMusic (musicFon, 1f, true);
        } else if (ClassLevelController.NumLevel >= 42) {//зима     
            musicFon = Resources.Load ("Sounds/Level/Фон/musZima") as AudioClip;
            ClassMusic.PlayMusic (musicFon, 0.9f, true);
        } else {//осень
            soundFon = Resources.Load ("Sounds/Level/Фон/osenFon") as AudioClip;
            musicFon = Resources.Load ("Sounds/Level/Фон/musOsen") as AudioClip;
            ClassSound.Play (soundFon, 0.6f, true);
            ClassMusic.PlayMusic (musicFon, 0.8f, true);
        }
    }

    public GameObject pelena;

    private IEnumerator shot() {
        // Runs 59 times, so the capture waits 59 physics steps.
        for (int n = 1; n < 60; n++)// ждем  прогрузки сцены
        {
            yield return new WaitForFixedUpdate();
        }

        // Must come before the render so the objects are not in the captured image;
        // ActionAfterCreateBackground undoes it from the positions saved here.
        ClassMyObject.ActionBeforCreateBackground ();

        Camera camera = Camera.main;
        float camSize = camera.orthographicSize;
        //подгоняем под камеру
        float minCamSize = 4.274554f;
        // A camera smaller than the usual lower bound switches the start of the interpolation to
        // 3.8.
        if (camSize < minCamSize) {
            minCamSize = 3.8f;
        }
        float k = 0;
        {
            float max = 1.443f;
            float min = 1.427f;
            float maxCamSize = 4.5f;
            float deltaKMaxMin = max - min;
            float deltaReal = (camSize - minCamSize);
            float delta100MaxMin = maxCamSize - minCamSize;
            float procent = deltaReal * 100 / delta100MaxMin;
            float dop = deltaKMaxMin * procent / 100;
            // k falls linearly from min to max-min-below as camSize grows. For example, with
            // camSize 4.5 and minCamSize 4.274554, procent is 100, dop is 0.016 and k is 1.411; at
            // camSize equal to minCamSize, k is 1.427.
            k = min - dop;
        }

        // The capture size is the screen's pixel size times k, about 1.4 times the screen
        // resolution.
        float w = camera.pixelWidth * k;
        float h = camera.pixelHeight * k;
        Sprite fon = ClassMath.GetScreenShot(camera, Mathf.RoundToInt(w), Mathf.RoundToInt(h));
        print(camera.pixelHeight);
        GetComponent<SpriteRenderer> ().sprite = fon;

        ClassMyObject.ActionAfterCreateBackground ();
        // pelena is destroyed last, after the sprite is set and the objects are restored.
        Destroy (pelena);
    }
}
