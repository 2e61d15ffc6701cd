// Stand-in for UnityEngine.UI.Graphic, MaskableGraphic, Text and Image (Unity UI): nothing is drawn; they hold their values.
using UnityEngine.EventSystems;

namespace UnityEngine.UI {
	public class Graphic : UIBehaviour {
		public Color color = Color.white;
	}

	public class MaskableGraphic : Graphic {
	}

	public class Text : MaskableGraphic {
		public string text = "";
		public int fontSize = 14;
	}

	public class Image : MaskableGraphic {
		public Sprite sprite;
		private Sprite overriding;

		// Shows sprite unless set.
		public Sprite overrideSprite {
			get { return overriding != null ? overriding : sprite; }
			set { overriding = value; }
		}
	}
}
