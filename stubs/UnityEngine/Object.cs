// Stand-in for the Unity engine's scene objects: only the members the scripts call. Not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		public static implicit operator bool (Object o) { return o != null; }

		// A destroyed GameObject leaves the scene, so the engine runs it no more.
		public static void Destroy (Object o) { Engine.scene.Remove (o as GameObject); }

		// The clone gets copies of the original's components; they start afresh.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject (source.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in source.components) { copy.components.Add (c.CopyTo (copy)); }
			return copy;
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		public Transform transform;
		public bool activeSelf = true;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.scene.Add (this);
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }

		public void SetActive (bool value) { activeSelf = value; }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }

		internal Component CopyTo (GameObject go) {
			Component c = (Component)MemberwiseClone ();
			c.gameObject = go;
			return c;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		// Runs the named IEnumerator method up to its first yield now; the engine runs the rest.
		public void StartCoroutine (string methodName) {
			Engine.Run (this, (IEnumerator)GetType ().GetMethod (methodName, Engine.methods).Invoke (this, null));
		}

		public static void print (object message) { Console.WriteLine (message); }
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		// Moves along the transform's own axes.
		public void Translate (Vector3 translation) { position = position + rotation * translation; }
	}
}
