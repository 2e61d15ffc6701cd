// Stand-in for UnityEngine.Rect (Unity engine): a rectangle by corner, width and height.
namespace UnityEngine {
	public struct Rect {
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height){
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public Vector2 size {
			get { return new Vector2(width, height); }
		}

		public float xMax {
			get { return x + width; }
		}
	}
}
