// Stand-in for UnityEngine.Collider2D, BoxCollider2D, CircleCollider2D, PolygonCollider2D and PhysicsMaterial2D
// (Unity engine): shapes in the object's space that answer OverlapPoint and segment crossings in world space.

namespace UnityEngine {
	public class PhysicsMaterial2D : Object {
		public float friction = 0.4f;
		public float bounciness;
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
		public float density = 1f;
		public Vector2 offset;
		public PhysicsMaterial2D sharedMaterial;

		public Rigidbody2D attachedRigidbody {
			get { return GetComponentInParent<Rigidbody2D>(); }
		}

		public bool OverlapPoint(Vector2 point){
			return isActiveAndEnabled && contains(point);
		}

		// Box and polygon colliders are given by their corners in the object's space.
		internal virtual Vector2[] corners(){
			return null;
		}

		private Vector2 toLocal(Vector2 world){
			return transform.InverseTransformPoint(world);
		}

		internal virtual bool contains(Vector2 point){
			return inside(corners(), toLocal(point) - offset);
		}

		// The fraction (0..1) along the segment where it first enters the shape, or -1 if it misses;
		// 0 when it starts inside.
		internal virtual float entry(Vector2 start, Vector2 end){
			Vector2[] c = corners();
			Vector2 a = toLocal(start) - offset;
			Vector2 b = toLocal(end) - offset;
			if(inside(c, a)){
				return 0f;
			}
			float best = -1f;
			for(int i = 0; i < c.Length; i++){
				float t = crossing(a, b, c[i], c[(i + 1) % c.Length]);
				if(t >= 0f && (best < 0f || t < best)){
					best = t;
				}
			}
			return best;
		}

		private static bool inside(Vector2[] c, Vector2 p){
			bool result = false;
			for(int i = 0, j = c.Length - 1; i < c.Length; j = i++){
				if((c[i].y > p.y) != (c[j].y > p.y) && p.x < (c[j].x - c[i].x) * (p.y - c[i].y) / (c[j].y - c[i].y) + c[i].x){
					result = !result;
				}
			}
			return result;
		}

		// The fraction along a-b where it meets the edge p-q, or -1.
		private static float crossing(Vector2 a, Vector2 b, Vector2 p, Vector2 q){
			Vector2 r = b - a;
			Vector2 s = q - p;
			float den = r.x * s.y - r.y * s.x;
			if(den == 0f){
				return -1f;
			}
			Vector2 ap = p - a;
			float t = (ap.x * s.y - ap.y * s.x) / den;
			float u = (ap.x * r.y - ap.y * r.x) / den;
			return t >= 0f && t <= 1f && u >= 0f && u <= 1f ? t : -1f;
		}
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1f, 1f);

		internal override Vector2[] corners(){
			float x = size.x / 2f, y = size.y / 2f;
			return new Vector2[] { new Vector2(-x, -y), new Vector2(x, -y), new Vector2(x, y), new Vector2(-x, y) };
		}
	}

	public class PolygonCollider2D : Collider2D {
		public Vector2[] points = { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f) };

		internal override Vector2[] corners(){
			return points;
		}
	}

	// The circle keeps its shape under scale: the radius grows with the larger of the x and y scales.
	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;

		private Vector2 center {
			get { return transform.TransformPoint(offset); }
		}

		private float worldRadius {
			get {
				Vector3 s = transform.lossyScale;
				return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y));
			}
		}

		internal override bool contains(Vector2 point){
			return (point - center).sqrMagnitude <= worldRadius * worldRadius;
		}

		internal override float entry(Vector2 start, Vector2 end){
			Vector2 d = end - start;
			Vector2 f = start - center;
			float r = worldRadius;
			float c = f.sqrMagnitude - r * r;
			if(c <= 0f){
				return 0f;
			}
			float a = Vector2.Dot(d, d);
			float b = 2f * Vector2.Dot(f, d);
			float disc = b * b - 4f * a * c;
			if(a == 0f || disc < 0f){
				return -1f;
			}
			float t = (-b - Mathf.Sqrt(disc)) / (2f * a);
			return t >= 0f && t <= 1f ? t : -1f;
		}
	}
}
