// The start: plays the engine's part. It builds the menu and Level-04 as their scenes join the scripts, runs
// frames, makes the calls the interface kit's buttons would, and prints what each job did.
using System;
using System.Linq;
using UnityEngine;

// Saved unlocks are set before the menu's first frame because Main.Start reads them then. The menu
// test expects a saved LevelNUnlocked to enable button N's collider and give it the BUttons_20
// sprite, so buttons 2 and 4 should be listed.
PlayerPrefs.SetInt ("Level2Unlocked", 1);
PlayerPrefs.SetInt ("Level4Unlocked", 1);
Main main = Scenes.Menu ();
// Engine.Frame sends Start before Update, so this first frame runs Main.Start on the new menu.
Engine.Frame (0.5f);
Console.WriteLine ("Unlocked: " + string.Join (" ", main.buttons.Where (b => b.GetComponent<BoxCollider> ().enabled).Select (b => b.name + "=" + b.spriteName)));
// Input.GetKeyDown sees Escape only during the next frame, because Engine.Frame empties keysDown
// after it.
Input.keysDown.Add (KeyCode.Escape);
Engine.Frame (0.5f);
Console.Write ("Escape: quit panel " + main.quitpanel.alpha);
// The handlers are given a bare sprite whose name picks the choice; the menu test expects No to
// hide the quit panel and print nothing.
main.YesNo (Scenes.Make<UISprite> ("No"));
main.LevelTypeSelection ();
Console.WriteLine (", No: " + main.quitpanel.alpha + "; start panel " + main.start.alpha + ", level types " + main.levelType.alpha);
main.levelSelection (Scenes.Make<UISprite> ("TimeTrial"));
Console.WriteLine ("Time trial " + main.timetrial.alpha + ": " + main.lbl2txt.text);
// buttons[2] is the sprite named "4". The menu test expects level 4, a shown loading panel and a
// later Application.LoadLevel(5).
main.loadLevel (main.buttons[2]);
main.finished ();
Console.WriteLine ("Level " + Main.level + ", loading panel shown: " + main.LoadingPanel.activeSelf);
// Application.LoadLevel empties Engine.scene, which ends this loop. Each 0.5 s frame adds 0.5 / 3
// to the fill, clamped at 1, so the bar reads 0.17, 0.33, 0.50 and so on. Update runs before due
// coroutines, so the last frame's fill is still printed.
for (UISprite bar = main.prloader.GetComponent<UISprite> (); Engine.scene.Count > 0; ) {
	Engine.Frame (0.5f);
	Console.WriteLine ("Bar " + bar.fillAmount.ToString ("0.00"));
}

// The level name is set before building because the helicopter tests tie the number of trips to
// it: Level-04 gives three trips.
Application.loadedLevelName = "Level-04";
Scenes.Level ();
MoveTruck truck = Scenes.Find<MoveTruck> ("Truck");
HeliCopterAI heli = Scenes.Find<HeliCopterAI> ("Helicopter");
MouseLok orbit = Scenes.Find<MouseLok> ("Camera");
// The point (500, 300) lies outside the three pads, which span x 0–300 and y 0–100, so the orbit
// camera is free to turn.
Input.mousePosition = new Vector3 (500, 300, 0);
foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Ended }) {
	// (50, 50) falls on the Fire pad (x 0–100). The level test expects Began to set switcher.fire
	// and Ended to clear it.
	Input.touches = new[] { new Touch { position = new Vector2 (50, 50), phase = phase } };
	// The axis is set again on each pass because Engine.Frame clears all axes after every frame.
	Input.axes["Mouse X"] = 0.5f;
	Engine.Frame (0.5f);
	Vector3 camera = orbit.transform.position;
	Console.WriteLine ("Fire touch " + phase + ": fire " + switcher.fire + ", switch " + switcher.switch_Weapon + ", zoom " + switcher.zoom + "; camera at " + camera.x.ToString ("0.00") + ", " + camera.z.ToString ("0.00"));
}
// Counting starts at 1 s because the two touch frames above already ran 2 × 0.5 s. The truck test
// counts the same way and expects a stop between 9 and 11 s.
float seconds = 1;
for (; !truck.stop; seconds += 0.5f) { Engine.Frame (0.5f); }
// At the stop the truck test expects the engine sound off, the tyre animators at speed 0 and the
// player's RandomSpawner enabled.
Console.WriteLine ("Truck stopped after " + seconds + " s at z " + truck.transform.position.z + ", engine sound on: " + truck.GetComponent<AudioSource> ().isPlaying);
for (; Engine.scene.Contains (heli.gameObject); seconds += 0.5f) { Engine.Frame (0.5f); }
// Object.Instantiate appends "(Clone)" to the name. This catches both the spawner's Soldier and
// Sniper copies and the helicopter's Enemy0 and Enemy1 drops, and the helicopter test expects 2 ×
// (3 − 1) = 4 drops on Level-04.
GameObject[] enemies = Engine.scene.Where (go => go.name.EndsWith ("(Clone)")).ToArray ();
Console.WriteLine ("Helicopter left after " + seconds + " s; enemies spawned: " + enemies.Length + ", of which it dropped " + enemies.Count (go => go.name.StartsWith ("Enemy")));

/// <summary>
/// The scenes as they join the scripts; the tests build theirs here too.
/// </summary>
public static class Scenes {
	/// <summary>
	/// The GameObject constructor adds itself to Engine.scene, so whatever is made here runs from
	/// the next frame on.
	/// </summary>
	public static T Make<T> (string name) where T : Component, new() { return new GameObject (name).AddComponent<T> (); }

	/// <summary>
	/// List.Find gives null for a missing name, and GetComponent on it then throws.
	/// </summary>
	public static T Find<T> (string name) where T : Component { return Engine.scene.Find (go => go.name == name).GetComponent<T> (); }

	public static Transform At (string name, float x, float y, float z) {
		Transform transform = new GameObject (name).transform;
		transform.position = new Vector3 (x, y, z);
		return transform;
	}

	// Panels with their fades, labels, the locked level buttons "2"–"5" and "7"–"10", the quit panel, the
	// hidden loading panel and the preloader with its empty bar.
	public static Main Menu () {
		Main main = Make<Main> ("Menu");
		// Only the start panel begins visible (alpha 1). Each panel's TweenAlpha later sets the
		// alpha to 0 or 1 at once.
		main.start = Panel ("Start", 1);
		main.levelType = Panel ("LevelType", 0);
		main.defend = Panel ("Defend", 0);
		main.timetrial = Panel ("TimeTrial", 0);
		main.quitpanel = Panel ("Quit", 0);
		main.lbl2txt = Make<UILabel> ("Objective");
		// Level numbers 1 and 6 have no button, so index 2 is "4" and index 5 is "8". All begin
		// locked with their colliders off.
		main.buttons = new[] { "2", "3", "4", "5", "7", "8", "9", "10" }.Select (name => {
			UISprite button = Make<UISprite> (name);
			button.spriteName = "Locked";
			button.gameObject.AddComponent<BoxCollider> ().enabled = false;
			return button;
		}).ToArray ();
		main.LoadingPanel = new GameObject ("Loading");
		// The loading panel is inactive until loadLevel shows it.
		main.LoadingPanel.SetActive (false);
		PreloadSceneProgressBar progress = Make<PreloadSceneProgressBar> ("Preloader");
		// The preloader stays disabled so its bar does not fill before Main.finished; the fill
		// starts at 0, not the UISprite default of 1.
		progress.enabled = false;
		progress.bar = progress.gameObject.AddComponent<UISprite> ();
		progress.bar.fillAmount = 0;
		main.prloader = progress.gameObject;
		return main;
	}

	/// <summary>
	/// The TweenAlpha goes on the panel's own GameObject because PlayForward and PlayReverse set
	/// that object's UIPanel alpha.
	/// </summary>
	static UIPanel Panel (string name, float alpha) {
		UIPanel panel = Make<UIPanel> (name);
		panel.alpha = alpha;
		panel.gameObject.AddComponent<TweenAlpha> ();
		return panel;
	}

	// A 100 × 100 touch button with its left edge at left.
	public static ButtonScript Pad (string name, float left) {
		GUITexture pad = Make<GUITexture> (name);
		// With left at 0, 100 and 200, the pads cover x 0–100, 100–200 and 200–300. Rect.Contains
		// excludes the right edge, so x = 100 belongs to the second pad.
		pad.pixelInset = new Rect (left, 0, 100, 100);
		return pad.gameObject.AddComponent<ButtonScript> ();
	}

	// The player with its idle spawner, the orbit camera, the three touch buttons, the truck and the helicopter.
	public static void Level () {
		RandomSpawner spawner = Make<RandomSpawner> ("Player");
		// The spawner starts idle; the truck test expects MoveTruck to enable it at the stop.
		spawner.enabled = false;
		spawner.enemies = new[] { new GameObject ("Soldier"), new GameObject ("Sniper") };
		spawner.spawnPoints = new[] { At ("SpawnA", 10, 0, 50), At ("SpawnB", -10, 0, 50) };
		MouseLok orbit = Make<MouseLok> ("Camera");
		orbit.target = spawner.transform;
		// The camera starts 5 units behind the player at the origin. The orbit test's wall,
		// spanning z −3 to −2, pulls it in to z −2.
		orbit.transform.position = new Vector3 (0, 0, -5);
		ButtonScript fire = Pad ("Fire", 0), swap = Pad ("Switch", 100), zoom = Pad ("Zoom", 200);
		// Each pad ticks one type only.
		fire.FireButton = swap.SwitchWeaponButton = zoom.ZoomButton = true;
		orbit.FireButton = fire.gameObject;
		orbit.SwitchButton = swap.gameObject;
		orbit.ZoomButton = zoom.gameObject;
		MoveTruck truck = Make<MoveTruck> ("Truck");
		truck.tyre = new[] { "Tyre0", "Tyre1", "Tyre2" }.Select (name => Make<Animator> (name).gameObject).ToArray ();
		truck.gameObject.AddComponent<AudioSource> ();
		truck.fpsPlayer = spawner.gameObject;
		HeliCopterAI heli = Make<HeliCopterAI> ("Helicopter");
		heli.transform.position = new Vector3 (-16, 20, -16);
		// The waypoints share the helicopter's height of 20. The tests detect an arrival by exact
		// equality with a point's position.
		heli.point = new[] { At ("Point0", 0, 20, 0), At ("Point1", 0, 20, 40), At ("Point2", 40, 20, 40) };
		heli.enemy = new[] { new GameObject ("Enemy0"), new GameObject ("Enemy1") };
		// The helicopter test expects Enemy0(Clone) at Spawner0's position and Enemy1(Clone) at
		// Spawner1's.
		heli.spawner = new[] { At ("Spawner0", 40, 0, 36).gameObject, At ("Spawner1", 44, 0, 40).gameObject };
	}
}
