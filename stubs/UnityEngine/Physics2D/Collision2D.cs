// Stand-in for UnityEngine.Collision2D (Unity engine): what the host (the tests) hands to OnCollision…2D.
namespace UnityEngine {
	public class Collision2D {
		public Collider2D collider { get; private set; }
		public Vector2 relativeVelocity { get; private set; }

		// other is the collider that was hit; relativeVelocity the speed of the meeting.
		public Collision2D(Collider2D other, Vector2 relativeVelocity = default(Vector2)){
			collider = other;
			this.relativeVelocity = relativeVelocity;
		}

		public GameObject gameObject {
			get { return collider.gameObject; }
		}
	}
}
