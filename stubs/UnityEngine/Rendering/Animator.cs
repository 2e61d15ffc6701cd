// Stand-in for UnityEngine.Animator, RuntimeAnimatorController and AnimationClip (Unity engine): nothing moves;
// the Animator keeps the state it was told to play, its speed and its controller's clips.
namespace UnityEngine {
	public class AnimationClip : Object {
		public float length { get; set; }
		public float frameRate = 60f;
	}

	public class RuntimeAnimatorController : Object {
		public AnimationClip[] animationClips = new AnimationClip[0];
	}

	public class Animator : Behaviour {
		public float speed = 1f;
		public RuntimeAnimatorController runtimeAnimatorController;
		internal string stateName;
		internal float normalizedTime;

		public void Play(string stateName, int layer = -1, float normalizedTime = 0f){
			this.stateName = stateName;
			this.normalizedTime = normalizedTime;
		}
	}
}
