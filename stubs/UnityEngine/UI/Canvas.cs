// Stand-in for UnityEngine.Canvas and CanvasRenderer (Unity engine): nothing is drawn; they hold their values.
namespace UnityEngine {
	public class Canvas : Behaviour {
		public Camera worldCamera;
	}

	public class CanvasRenderer : Component {
		private float alpha = 1f;

		public void SetAlpha(float alpha){
			this.alpha = alpha;
		}

		public float GetAlpha(){
			return alpha;
		}
	}
}
