// Stand-in for UnityEngine.GL (Unity engine): immediate-mode drawing; nothing is drawn.
namespace UnityEngine {
	public static class GL {
		public const int LINES = 1;

		public static void PushMatrix(){
		}

		public static void PopMatrix(){
		}

		public static void LoadOrtho(){
		}

		public static void Begin(int mode){
		}

		public static void Color(Color c){
		}

		public static void Vertex(Vector3 v){
		}

		public static void End(){
		}
	}
}
