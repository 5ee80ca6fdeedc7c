// Stand-in for the Unity engine's time, input, application, saved settings and physics: only the members the
// scripts call. The host sets the input before a frame; Engine.Frame clears it after.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public enum TouchPhase { Began, Ended }

	public enum KeyCode { Escape }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		public static Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();

		public static float GetAxis (string axisName) { return axes.TryGetValue (axisName, out float value) ? value : 0; }

		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains (key); }
	}

	public static class Application {
		// Set by the host that builds a level.
		public static int loadedLevel;
		public static string loadedLevelName = "";

		// The old scene unloads; the host builds the new one, as scenes are not written.
		public static void LoadLevel (int index) {
			loadedLevel = index;
			Console.WriteLine ("LoadLevel " + index);
			Engine.scene.Clear ();
		}

		public static void Quit () { Console.WriteLine ("Quit"); }

		public static void OpenURL (string url) { Console.WriteLine ("OpenURL " + url); }
	}

	// Kept in memory.
	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key) { return ints.TryGetValue (key, out int value) ? value : 0; }

		public static void SetInt (string key, int value) { ints[key] = value; }

		public static void DeleteAll () { ints.Clear (); }
	}

	public struct RaycastHit {
		public float distance;
	}

	public static class Physics {
		// The nearest enabled BoxCollider that the segment crosses, not counting one that it starts inside.
		public static bool Linecast (Vector3 start, Vector3 end, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit { distance = float.MaxValue };
			Vector3 along = end - start;
			foreach (GameObject go in Engine.scene) {
				BoxCollider box = go.GetComponent<BoxCollider> ();
				if (!go.activeSelf || box == null || !box.enabled) { continue; }
				Vector3 low = go.transform.position + box.center - box.size * 0.5f, high = low + box.size;
				float enter = 0, exit = 1;
				bool inside = true;
				// Per axis, the part of the segment between the box's two faces (infinite where the segment runs parallel)
				foreach ((float from, float step, float min, float max) in new[] { (start.x, along.x, low.x, high.x), (start.y, along.y, low.y, high.y), (start.z, along.z, low.z, high.z) }) {
					inside &= from >= min && from <= max;
					enter = Math.Max (enter, Math.Min ((min - from) / step, (max - from) / step));
					exit = Math.Min (exit, Math.Max ((min - from) / step, (max - from) / step));
				}
				if (!inside && enter <= exit && enter * along.magnitude < hitInfo.distance) { hitInfo.distance = enter * along.magnitude; }
			}
			return hitInfo.distance != float.MaxValue;
		}
	}
}
