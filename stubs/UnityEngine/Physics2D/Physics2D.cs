// Stand-in for UnityEngine.Physics2D and RaycastHit2D (Unity engine): segment queries against the colliders of the scene.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public struct RaycastHit2D {
		public Collider2D collider;
		public Vector2 point;
		public float distance;
		public float fraction;

		public Transform transform {
			get { return collider != null ? collider.transform : null; }
		}
	}

	public static class Physics2D {
		// Every enabled collider on an active object that the segment crosses, nearest first; a collider
		// the segment starts in is hit at the start.
		public static RaycastHit2D[] LinecastAll(Vector2 start, Vector2 end){
			List<RaycastHit2D> hits = new List<RaycastHit2D>();
			float length = Vector2.Distance(start, end);
			foreach(Collider2D c in Object.FindObjectsOfType<Collider2D>()){
				float t = c.entry(start, end);
				if(t >= 0f){
					hits.Add(new RaycastHit2D { collider = c, point = start + (end - start) * t, distance = length * t, fraction = t });
				}
			}
			return hits.OrderBy(h => h.fraction).ToArray();
		}
	}
}
