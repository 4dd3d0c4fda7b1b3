// Stand-in for the Unity engine: the transform tree (world and local pose, children by name).
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		internal void SetLocal(Transform newParent, Vector3 position, Quaternion rotation, Vector3 scale) {
			Attach(newParent);
			localPosition = position; localRotation = rotation; localScale = scale;
		}
		void Attach(Transform newParent) {
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null) {
				newParent.children.Add(this);
				if (newParent.gameObject.isAsset) MarkAsset(this);
			}
		}
		static void MarkAsset(Transform t) {
			t.gameObject.isAsset = true;
			foreach (var c in t.children) MarkAsset(c);
		}

		// Setting the parent keeps the world pose.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position; Quaternion r = rotation;
				// Only position and rotation are kept, while Unity also changes localScale to keep
				// the world scale.
				Attach(value);
				position = p; rotation = r;
			}
		}
		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public Vector3 TransformPoint(Vector3 p) {
			Vector3 local = localPosition + localRotation * Vector3.Scale(localScale, p);
			return parentTransform == null ? local : parentTransform.TransformPoint(local);
		}
		public Vector3 InverseTransformPoint(Vector3 p) {
			Vector3 local = parentTransform == null ? p : parentTransform.InverseTransformPoint(p);
			Vector3 v = Quaternion.Inverse(localRotation) * (local - localPosition);
			return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}
		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }
		public void Rotate(Vector3 eulers, Space relativeTo) {
			if (relativeTo == Space.Self) localRotation = localRotation * Quaternion.Euler(eulers);
			else rotation = Quaternion.Euler(eulers) * rotation;
		}
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }
		public void Rotate(float x, float y, float z, Space relativeTo) { Rotate(new Vector3(x, y, z), relativeTo); }
		public void LookAt(Vector3 worldPosition) {
			Vector3 d = worldPosition - position;
			if (d.magnitude > 1e-5f) rotation = Quaternion.LookRotation(d, Vector3.up);
		}
		public void LookAt(Transform target) { LookAt(target.position); }

		// A direct child by name; the art is not here, so a name that no child has gives a blank new child.
		public Transform Find(string name) {
			// A path such as "a/b" is matched whole against one child's name here, while Unity
			// walks it one level at a time and gives null when nothing matches.
			foreach (var c in children)
				if (c.gameObject.name == name && !c.gameObject.destroyed) return c;
			var blank = new GameObject(name);
			blank.transform.SetLocal(this, Vector3.zero, Quaternion.identity, Vector3.one);
			return blank.transform;
		}
		public int GetChildCount() { return children.Count; }
		public bool IsChildOf(Transform t) {
			for (Transform p = this; p != null; p = p.parentTransform)
				if (p == t) return true;
			return false;
		}
	}
}
