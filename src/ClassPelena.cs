/*
 * Keeps one instance reachable through m_Instance. Init instantiates the Pelena prefab from
 * Resources only when none is recorded, and Start records the instance. Awake points the child
 * Canvas at the main camera.
 */
using UnityEngine;

public class ClassPelena : ClassBackgroundType {
    public static ClassPelena m_Instance = null;

	public override void Start () {
        base.Start();
         m_Instance = this;
    }

    void Awake() {
        transform.FindChild("Canvas").GetComponent<Canvas>().worldCamera = Camera.main;
    }

    public static void Init() {
        if (m_Instance == null) {
            m_Instance = ((GameObject)Instantiate(Resources.Load("Pelena"))).GetComponent<ClassPelena>();
        }
    }
}
