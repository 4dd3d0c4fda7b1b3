// Stand-in for the Unity engine's built-in components: camera, renderers, sound, particles,
// terrain and the UI components (Unity UI). They keep what they are given, so the start and tests can read them; nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine {
	public class Material : Object {
		public readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
	}

	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class Camera : Behaviour {
		public float fieldOfView { get; set; } = 60f;
		// The enabled camera tagged MainCamera.
		public static Camera main {
			get {
				foreach (var go in Engine.Live)
					if (go.tag == "MainCamera" && go.activeInHierarchy)
						foreach (var c in go.GetComponents<Camera>())
							if (c.enabled) return c;
				return null;
			}
		}
	}

	public class Renderer : Component {
		Material ownMaterial;
		public bool enabled { get; set; } = true;
		/// <summary>
		/// Unity's getter gives a per-renderer copy of the shared material; this stub gives a new
		/// blank Material the first time, with no shared material behind it.
		/// </summary>
		public Material material { get { return ownMaterial ?? (ownMaterial = new Material()); } set { ownMaterial = value; } }
	}

	public class LineRenderer : Renderer {
		public bool useWorldSpace { get; set; } = true;
		public Vector3[] positions = new Vector3[0];
		public void SetVertexCount(int count) { System.Array.Resize(ref positions, count); }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
		internal override Component CloneFor(GameObject go) {
			var c = (LineRenderer)base.CloneFor(go);
			c.positions = (Vector3[])positions.Clone();
			return c;
		}
	}

	// Counts what it plays.
	public class AudioSource : Behaviour {
		public AudioClip clip { get; set; }
		public int playCount;
		public void PlayOneShot(AudioClip clip) { playCount++; }
		/// <summary>
		/// Stop does nothing in this stub, unlike Unity, where it stops the playing clip.
		/// </summary>
		public void Stop() { }
	}

	public class ParticleSystem : Component {
		public float duration { get; set; } = 1f;
	}

	public class TerrainData : Object {
		public Vector3 size { get; set; } = new Vector3(4000f, 600f, 4000f);
		// A flat terrain: the ground is at height 0 everywhere.
		public float GetInterpolatedHeight(float x, float y) { return 0f; }
	}

	public class Terrain : Behaviour {
		public TerrainData terrainData { get; set; } = new TerrainData();
		public static Terrain activeTerrain {
			get {
				foreach (var go in Engine.Live)
					if (go.activeInHierarchy)
						foreach (var t in go.GetComponents<Terrain>())
							if (t.enabled) return t;
				return null;
			}
		}
	}
}

namespace UnityEngine.UI {
	public class Graphic : Behaviour {
		public Color color { get; set; } = Color.white;
		public Transform rectTransform { get { return transform; } }
	}
	public class Text : Graphic {
		public string text { get; set; } = "";
	}
	public class Image : Graphic {
		public Sprite sprite { get; set; }
	}
	public class Button : Behaviour { }
	public class Slider : Behaviour {
		float current;
		public float minValue { get; set; } = 0f;
		public float maxValue { get; set; } = 1f;
		public float value { get { return current; } set { current = Mathf.Clamp(value, minValue, maxValue); } }
	}
	public class Toggle : Behaviour {
		public bool isOn { get; set; }
	}
	public class InputField : Behaviour {
		public string text { get; set; } = "";
	}
}
