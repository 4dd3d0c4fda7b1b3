// Stand-in for the Unity engine: objects, game objects, components and scripts.
// A destroyed object compares equal to null, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		string objectName = "";
		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b) {
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			// An object that is neither a game object nor a component comes back as the same
			// instance here, while Unity makes a new copy of it.
			if (source == null) return original;
			var map = new Dictionary<Object, Object>();
			GameObject copy = GameObject.CloneTree(source, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var pair in map)
				if (pair.Value is MonoBehaviour script) script.Remap(map);
			Engine.AwakeTree(copy);
			return (T)map[original];
		}

		public static void Destroy(Object obj) { Engine.Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }
		public static void DontDestroyOnLoad(Object obj) {
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			// The root of the hierarchy is kept here, even for a child object; Unity keeps only
			// root objects this way and gives a warning for a child.
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true, keepOnLoad, isAsset;
		readonly Transform ownTransform;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) {
			this.name = name;
			ownTransform = new Transform();
			ownTransform.owner = this;
			components.Add(ownTransform);
			Engine.Register(this);
		}

		public Transform transform { get { return ownTransform; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any string is taken as a tag here, while Unity throws for a tag that is not defined.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public bool activeSelf { get { return activeSelfFlag; } }
		public bool activeInHierarchy {
			get { return activeSelfFlag && !isAsset && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool value) {
			if (activeSelfFlag == value) return;
			activeSelfFlag = value;
			if (value) Engine.AwakeTree(this);
		}

		public T GetComponent<T>() {
			foreach (var c in components)
				if (c is T t && !c.destroyed) return t;
			// The scene's art and UI are not here: an engine component that the object lacks is added blank.
			if (typeof(Component).IsAssignableFrom(typeof(T)) && typeof(T).Assembly == typeof(GameObject).Assembly && !typeof(T).IsAbstract)
				return (T)(object)AddComponent(typeof(T));
			return default(T);
		}
		public T[] GetComponents<T>() {
			var found = new List<T>();
			foreach (var c in components)
				if (c is T t && !c.destroyed) found.Add(t);
			return found.ToArray();
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) {
			var c = (Component)Activator.CreateInstance(type);
			c.owner = this;
			components.Add(c);
			if (c is MonoBehaviour) Engine.AwakeTree(this);
			return c;
		}

		// Active object of that name; a name that no object has gives a blank new object (the art is not here).
		public static GameObject Find(string name) {
			bool exists = false;
			foreach (var go in Engine.Live) {
				if (go.name != name || go.destroyed || go.isAsset) continue;
				if (go.activeInHierarchy) return go;
				exists = true;
			}
			return exists ? null : new GameObject(name);
		}

		internal static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map) {
			var go = new GameObject(source.name);
			go.tag = source.tag;
			go.activeSelfFlag = source.activeSelfFlag;
			go.transform.SetLocal(parent, source.transform.localPosition, source.transform.localRotation, source.transform.localScale);
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (var c in source.components) {
				if (c is Transform || c.destroyed) continue;
				Component copy = c.CloneFor(go);
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (var child in source.transform.children.ToArray())
				CloneTree(child.gameObject, go.transform, map);
			return go;
		}
	}

	public class Component : Object {
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public T[] GetComponents<T>() { return owner.GetComponents<T>(); }

		// Engine components keep plain values: a field copy is their clone.
		internal virtual Component CloneFor(GameObject go) {
			var c = (Component)MemberwiseClone();
			c.owner = go;
			return c;
		}
	}

	public class Behaviour : Component {
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		// As Unity's serialiser: a new script whose public fields are copied, arrays and lists as copies.
		internal override Component CloneFor(GameObject go) {
			var c = (MonoBehaviour)Activator.CreateInstance(GetType());
			c.owner = go;
			c.enabled = enabled;
			// Only public fields are copied here: Unity also copies private fields marked
			// SerializeField, and gives the clone its own copies of serializable plain-class
			// fields, which this shares.
			foreach (var f in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
				if (f.DeclaringType.Assembly == typeof(MonoBehaviour).Assembly || f.IsInitOnly) continue;
				object v = f.GetValue(this);
				if (v is Array a) v = a.Clone();
				else if (v is IList list && v.GetType().IsGenericType) v = Activator.CreateInstance(v.GetType(), list);
				f.SetValue(c, v);
			}
			return c;
		}

		// References into the copied hierarchy point at the copies.
		internal void Remap(Dictionary<Object, Object> map) {
			foreach (var f in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
				if (f.DeclaringType.Assembly == typeof(MonoBehaviour).Assembly) continue;
				object v = f.GetValue(this);
				// Only single references and arrays are redirected here, while Unity also
				// redirects references held in lists.
				if (v is Object o && map.TryGetValue(o, out Object copy)) f.SetValue(this, copy);
				else if (v is Object[] arr)
					for (int i = 0; i < arr.Length; i++)
						if (arr[i] is Object e && map.TryGetValue(e, out Object ec)) arr[i] = ec;
			}
		}
	}
}
