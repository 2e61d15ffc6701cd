// Stand-in for UnityEngine.Renderer and SpriteRenderer (Unity engine): nothing is drawn; they hold their values.
namespace UnityEngine {
	public class Renderer : Component {
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public Material sharedMaterial;

		// As in Unity, the first use gives this renderer its own copy of the material, so its colour
		// changes touch no other renderer (a copy of this renderer gets its own copy in turn).
		public Material material {
			get {
				if(sharedMaterial == null || !ReferenceEquals(sharedMaterial.owner, this)){
					sharedMaterial = sharedMaterial == null ? new Material() : new Material(sharedMaterial);
					sharedMaterial.owner = this;
				}
				return sharedMaterial;
			}
			set { sharedMaterial = value; }
		}

		public virtual Bounds bounds {
			get { return new Bounds(transform.position, Vector3.zero); }
		}
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;

		// The world box around the sprite as placed by the transform.
		public override Bounds bounds {
			get {
				if(sprite == null){
					return base.bounds;
				}
				Bounds local = sprite.bounds;
				Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
				Vector3 max = -min;
				for(int i = 0; i < 4; i++){
					Vector3 corner = local.center + Vector3.Scale(local.extents, new Vector3(i % 2 == 0 ? -1f : 1f, i < 2 ? -1f : 1f, 0f));
					Vector3 p = transform.TransformPoint(corner);
					min = new Vector3(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y), Mathf.Min(min.z, p.z));
					max = new Vector3(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y), Mathf.Max(max.z, p.z));
				}
				return new Bounds((min + max) * 0.5f, max - min);
			}
		}
	}
}
