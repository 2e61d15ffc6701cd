// Stand-in for UnityEngine.Texture, Texture2D, RenderTexture and TextureFormat (Unity engine): sizes only; no pixels.
namespace UnityEngine {
	public enum TextureFormat { RGB24 }

	public class Texture : Object {
		public int width;
		public int height;
	}

	public class Texture2D : Texture {
		public Texture2D(){
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipChain){
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// Empty here, while Unity's ReadPixels copies pixels from the active render target.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY){
		}

		public void Apply(){
		}
	}

	public class RenderTexture : Texture {
		public static RenderTexture active;

		public RenderTexture(int width, int height, int depth){
			this.width = width;
			this.height = height;
		}
	}
}
