// Stand-in for Unity's Standard Assets cross-platform input: the on-screen sticks' axes are what
// the start's typed input set.
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput {
	public static class CrossPlatformInputManager {
		public static float GetAxisRaw(string name) {
			return Input.axes.TryGetValue(name, out float v) ? v : 0f;
		}
	}

	public class Joystick : MonoBehaviour { }
}
