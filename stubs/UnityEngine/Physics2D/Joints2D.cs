// Stand-in for UnityEngine's 2D joints (Joint2D, AnchoredJoint2D, HingeJoint2D, SliderJoint2D, DistanceJoint2D,
// FixedJoint2D, JointMotor2D, JointTranslationLimits2D) (Unity engine): not simulated; they hold their values.
namespace UnityEngine {
	public struct JointMotor2D {
		public float motorSpeed;
	}

	public struct JointTranslationLimits2D {
		public float min;
		public float max;
	}

	public class Joint2D : Behaviour {
		public Rigidbody2D connectedBody;
		public bool enableCollision;
	}

	public class AnchoredJoint2D : Joint2D {
		public Vector2 anchor;
		public Vector2 connectedAnchor;
		public bool autoConfigureConnectedAnchor = true;
	}

	public class HingeJoint2D : AnchoredJoint2D {
		public JointMotor2D motor;
	}

	public class SliderJoint2D : AnchoredJoint2D {
		public JointMotor2D motor;
		public float angle;
		public JointTranslationLimits2D limits;
	}

	public class FixedJoint2D : AnchoredJoint2D {
	}

	public class DistanceJoint2D : AnchoredJoint2D {
		public bool autoConfigureDistance = true;
		private float fixedDistance = 1f;

		// Until it is set, the distance is the one between the two anchors in the world.
		public float distance {
			get {
				if(!autoConfigureDistance){
					return fixedDistance;
				}
				Vector2 here = transform.TransformPoint(anchor);
				Vector2 there = connectedBody != null ? (Vector2)connectedBody.transform.TransformPoint(connectedAnchor) : connectedAnchor;
				return Vector2.Distance(here, there);
			}
			set {
				fixedDistance = value;
				autoConfigureDistance = false;
			}
		}
	}
}
