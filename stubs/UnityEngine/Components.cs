// Stand-in for the Unity engine's built-in components and attributes: only the members the scripts call.
// None of them renders, animates, plays sound or simulates physics.
using System;

namespace UnityEngine {
	public class GUITexture : Component {
		public Rect pixelInset;

		// True when the screen point lies in pixelInset.
		public bool HitTest (Vector3 screenPosition) { return pixelInset.Contains (screenPosition); }
	}

	public class Animator : Component {
		public float speed = 1;
	}

	public class AudioSource : Component {
		public bool isPlaying { get; private set; } = true;

		public void Stop () { isPlaying = false; }
	}

	public class Rigidbody : Component {
		public bool freezeRotation;
	}

	// An axis-aligned box at the transform's position + center.
	public class BoxCollider : Behaviour {
		public Vector3 center;
		public Vector3 size = new Vector3 (1, 1, 1);
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class AddComponentMenu : Attribute {
		public AddComponentMenu (string menuName) { }
	}
}
