using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static state, so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, cleared saves, flags and input, and a fresh log of what was printed.
/// </summary>
public abstract class SceneTest {
	protected StringWriter log = new StringWriter ();

	protected SceneTest () {
		Engine.scene.Clear ();
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		Input.mousePosition = new Vector3 (500, 300, 0);
		Application.loadedLevelName = "";
		switcher.fire = switcher.switch_Weapon = switcher.zoom = switcher.IsNextLevelClick = false;
		Console.SetOut (log);
	}

	protected static void Frames (int count, float seconds = 0.5f) {
		for (int i = 0; i < count; i++) { Engine.Frame (seconds); }
	}
}
