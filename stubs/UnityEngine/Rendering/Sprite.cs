// Stand-in for UnityEngine.Sprite (Unity engine): a picture's size and pivot; a blank one is 100 x 100 pixels, one unit square.
namespace UnityEngine {
	public class Sprite : Object {
		public Texture2D texture;
		public Rect rect = new Rect(0f, 0f, 100f, 100f);
		public Vector2 pivot = new Vector2(50f, 50f);
		public float pixelsPerUnit = 100f;

		// pivot is given as a fraction of rect.
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f){
			Sprite s = new Sprite();
			s.texture = texture;
			s.rect = rect;
			s.pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height);
			s.pixelsPerUnit = pixelsPerUnit;
			return s;
		}

		// In the sprite's own space, in world units.
		public Bounds bounds {
			get {
				Vector2 size = rect.size / pixelsPerUnit;
				Vector2 center = (rect.size * 0.5f - pivot) / pixelsPerUnit;
				return new Bounds(center, size);
			}
		}
	}
}
