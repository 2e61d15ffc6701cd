// Stand-in for UnityEngine.Material (Unity engine): a colour and a name; nothing is drawn.
namespace UnityEngine {
	public class Material : Object {
		public Color color = Color.white;
		internal Renderer owner;

		public Material(){
		}

		public Material(Material source){
			name = source.name + " (Instance)";
			color = source.color;
		}

		public bool SetPass(int pass){
			return true;
		}
	}
}
