// Stand-in for UnityEngine.AudioClip (Unity engine): a sound's length; a blank clip lasts 0 seconds.
namespace UnityEngine {
	public class AudioClip : Object {
		public float length { get; set; }
	}
}
