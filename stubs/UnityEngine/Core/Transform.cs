// Stand-in for UnityEngine.Transform and RectTransform (Unity engine): the hierarchy, local and world placement.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component, IEnumerable {
		private Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		private Vector3 localPos = Vector3.zero;
		private Quaternion localRot = Quaternion.identity;
		private Vector3 localScl = Vector3.one;

		public Vector3 localPosition {
			get { return localPos; }
			set { localPos = value; }
		}

		public Quaternion localRotation {
			get { return localRot; }
			set { localRot = value; }
		}

		public Vector3 localScale {
			get { return localScl; }
			set { localScl = value; }
		}

		public Vector3 position {
			get { return parentTransform == null ? localPos : parentTransform.TransformPoint(localPos); }
			set { localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
			set { localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 lossyScale {
			get { return parentTransform == null ? localScl : Vector3.Scale(parentTransform.lossyScale, localScl); }
		}

		public Vector3 TransformPoint(Vector3 point){
			Vector3 p = localPos + localRot * Vector3.Scale(localScl, point);
			return parentTransform == null ? p : parentTransform.TransformPoint(p);
		}

		public Vector3 InverseTransformPoint(Vector3 point){
			Vector3 p = parentTransform == null ? point : parentTransform.InverseTransformPoint(point);
			p = Quaternion.Inverse(localRot) * (p - localPos);
			return new Vector3(divide(p.x, localScl.x), divide(p.y, localScl.y), divide(p.z, localScl.z));
		}

		private static float divide(float a, float b){
			return b == 0f ? 0f : a / b;
		}

		public void Rotate(Vector3 eulers){
			localRot = localRot * Quaternion.Euler(eulers);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle){
			Rotate(new Vector3(xAngle, yAngle, zAngle));
		}

		public Transform parent {
			get { return parentTransform; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform newParent, bool worldPositionStays = true){
			Vector3 pos = position;
			Quaternion rot = rotation;
			Vector3 scale = lossyScale;
			bool was = gameObject.activeInHierarchy;
			if(parentTransform != null){
				parentTransform.children.Remove(this);
			}
			parentTransform = newParent;
			if(newParent != null){
				newParent.children.Add(this);
			}
			if(worldPositionStays){
				position = pos;
				rotation = rot;
				Vector3 ps = newParent == null ? Vector3.one : newParent.lossyScale;
				localScl = new Vector3(divide(scale.x, ps.x), divide(scale.y, ps.y), divide(scale.z, ps.z));
			}
			bool now = gameObject.activeInHierarchy;
			if(was != now){
				Engine.ActivationChanged(gameObject, now);
			}
		}

		internal void detach(){
			if(parentTransform != null){
				parentTransform.children.Remove(this);
				parentTransform = null;
			}
		}

		public Transform root {
			get { return parentTransform == null ? this : parentTransform.root; }
		}

		public Transform GetChild(int index){
			return children[index];
		}

		public Transform Find(string name){
			Transform t = this;
			foreach(string part in name.Split('/')){
				t = t.children.Find(c => c.name == part);
				if(t == null){
					return null;
				}
			}
			return t;
		}

		public Transform FindChild(string name){
			return Find(name);
		}

		public IEnumerator GetEnumerator(){
			return new List<Transform>(children).GetEnumerator();
		}
	}

	public class RectTransform : Transform {
		/// <summary>
		/// This can be set in this stub; in Unity rect is read-only and follows from the anchors
		/// and size.
		/// </summary>
		public Rect rect { get; set; }
	}
}
