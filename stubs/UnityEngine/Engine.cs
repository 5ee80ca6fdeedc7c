// The engine's part of the Unity stand-in: the scene and one frame of the loop that the engine runs. A host
// (the example, the tests) builds a scene, sets the input and calls Frame.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		// The GameObjects made and not destroyed.
		public static List<GameObject> scene = new List<GameObject> ();
		internal const BindingFlags methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();
		// Coroutines waiting, each with the scaled time at which it goes on.
		static List<(MonoBehaviour owner, IEnumerator body, float due)> routines = new List<(MonoBehaviour, IEnumerator, float)> ();
		static float now;

		public static void Frame (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			Send ("Start");
			Send ("Update");
			Send ("LateUpdate");
			now += Time.deltaTime;
			foreach (var routine in routines.Where (routine => routine.due <= now).ToArray ()) {
				routines.Remove (routine);
				if (scene.Contains (routine.owner.gameObject)) { Run (routine.owner, routine.body); }
			}
			Input.touches = new Touch[0];
			Input.keysDown.Clear ();
			Input.axes.Clear ();
		}

		// Start goes once to each enabled behaviour of an active GameObject, before its first Update.
		static void Send (string message) {
			foreach (GameObject go in scene.ToArray ()) {
				foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour> ().ToArray ()) {
					if (scene.Contains (go) && go.activeSelf && behaviour.enabled && (message == "Start" ? started.Add (behaviour) : started.Contains (behaviour))) {
						behaviour.GetType ().GetMethod (message, methods)?.Invoke (behaviour, null);
					}
				}
			}
		}

		// Runs the coroutine to its next yield; one whose GameObject has left the scene is dropped when due.
		internal static void Run (MonoBehaviour owner, IEnumerator body) {
			if (body.MoveNext ()) {
				WaitForSeconds wait = body.Current as WaitForSeconds;
				routines.Add ((owner, body, now + (wait == null ? 0 : wait.seconds)));
			}
		}
	}
}
