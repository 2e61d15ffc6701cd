// Stand-in for UnityEngine.Camera (Unity engine): an orthographic camera that maps screen points to the world.
namespace UnityEngine {
	/// <summary>
	/// Maps screen points orthographically from the screen aspect and ignores rotation, viewport
	/// and target texture, unlike Unity, and Render draws nothing.
	/// </summary>
	public class Camera : Behaviour {
		public float orthographicSize { get; set; } = 5f;
		public RenderTexture targetTexture { get; set; }

		public int pixelWidth {
			get { return Screen.width; }
		}

		public int pixelHeight {
			get { return Screen.height; }
		}

		public static Camera main {
			get {
				foreach(Camera c in FindObjectsOfType<Camera>()){
					if(c.gameObject.CompareTag("MainCamera")){
						return c;
					}
				}
				return null;
			}
		}

		private static float aspect {
			get { return (float)Screen.width / Screen.height; }
		}

		public void Render(){
		}

		public Vector3 ScreenToWorldPoint(Vector3 position){
			Vector3 p = transform.position;
			return new Vector3(p.x + (position.x / Screen.width - 0.5f) * 2f * orthographicSize * aspect,
				p.y + (position.y / Screen.height - 0.5f) * 2f * orthographicSize, p.z + position.z);
		}
	}
}
