// Stand-in for UnityEngine.Rigidbody2D (Unity engine): not simulated; it keeps what the code sets, and forces change its velocity.
namespace UnityEngine {
	public enum ForceMode2D { Force, Impulse }

	[System.Flags]
	public enum RigidbodyConstraints2D { FreezePositionX = 1, FreezePositionY = 2 }

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float angularVelocity;
		public float drag;
		public float angularDrag = 0.05f;
		public float mass = 1f;
		public bool isKinematic;
		public RigidbodyConstraints2D constraints;

		public Vector2 position {
			get { return transform.position; }
			set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
		}

		// Impulse: velocity changes by force / mass; Force: by force / mass over one physics step.
		// A kinematic body takes no force.
		public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force){
			if(isKinematic){
				return;
			}
			velocity += mode == ForceMode2D.Impulse ? force / mass : force / mass * Time.fixedDeltaTime;
		}

		public void AddForceAtPosition(Vector2 force, Vector2 position, ForceMode2D mode = ForceMode2D.Force){
			AddForce(force, mode);
		}

		// Like Box2D, a body put to sleep loses its motion.
		public void Sleep(){
			velocity = Vector2.zero;
			angularVelocity = 0f;
		}

		public void WakeUp(){
		}
	}
}
