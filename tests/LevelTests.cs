/*
 * These tests build the level scene with Scenes.Level and drive it with input and frames, then
 * check the switcher flags, the orbit camera's transform, the truck's stop and the helicopter's
 * route. Touch feeds one 0.1 s frame with a single touch, Flags reads the three button flags in
 * fire, switch, zoom order, and Clones picks copies made by Instantiate by name prefix. Fly
 * records the helicopter's route as the indexes of the points it reaches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest {
	/// <summary>
	/// A y of 50 always lies within the pads' 0–100 height, so x alone picks the pad.
	/// </summary>
	static void Touch (float x, TouchPhase phase) {
		Input.touches = new[] { new Touch { position = new Vector2 (x, 50), phase = phase } };
		Engine.Frame (0.1f);
	}

	static bool[] Flags () { return new[] { switcher.fire, switcher.switch_Weapon, switcher.zoom }; }

	static GameObject[] Clones (string prefix) { return Engine.scene.Where (go => go.name.StartsWith (prefix) && go.name.EndsWith ("(Clone)")).ToArray (); }

	[Fact]
	public void TouchButtonsSetTheirFlagWhenATouchBeginsInsideClearItWhenOneEndsAndOnlyTheFirstTickedTypeActs () {
		Scenes.Level ();
		switcher.adsOnce = 2;
		Touch (50, TouchPhase.Began);
		// A touch beginning on the fire pad is expected to reset adsOnce from 2 to 0.
		Assert.Equal (0, switcher.adsOnce);
		Touch (150, TouchPhase.Began);
		Touch (250, TouchPhase.Began);
		Assert.Equal (new[] { true, true, true }, Flags ());
		// x = 550 is outside every pad, so this end touch must leave fire set.
		Touch (550, TouchPhase.Ended);
		Assert.True (switcher.fire);
		Touch (50, TouchPhase.Ended);
		Touch (150, TouchPhase.Ended);
		Touch (250, TouchPhase.Ended);
		Assert.Equal (new[] { false, false, false }, Flags ());
		// CallFunc is not public, so it is reached through reflection.
		typeof (ButtonScript).GetMethod ("CallFunc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke (Scenes.Find<ButtonScript> ("Switch"), null);
		Assert.Equal ("WeaponSwitched\n", log.ToString ());
		ButtonScript both = Scenes.Pad ("Both", 300);
		both.FireButton = both.ZoomButton = true;
		Scenes.Pad ("None", 400);
		// x = 450 hits the None pad, which ticks no type and so leaves all flags false.
		Touch (450, TouchPhase.Began);
		// x = 350 hits the Both pad, where fire and zoom are ticked. Only fire is expected, the
		// first ticked type.
		Touch (350, TouchPhase.Began);
		Assert.Equal (new[] { true, false, false }, Flags ());
	}

	[Fact]
	public void OrbitCameraTurnsClampsZoomsIsPulledInAndIgnoresTheButtons () {
		Scenes.Level ();
		MouseLok orbit = Scenes.Find<MouseLok> ("Camera");
		// A 1-unit box centred at z −2.5 spans z −3 to −2, between the camera at −5 and the player
		// at 0. The camera is expected to stop at its near face, z −2.
		BoxCollider wall = Scenes.At ("Wall", 0, 0, -2.5f).gameObject.AddComponent<BoxCollider> ();
		Frames (2, 0.1f);
		Assert.Equal (new Vector3 (0, 0, -2), orbit.transform.position);
		wall.enabled = false;
		Input.axes["Mouse X"] = 0.5f;
		Engine.Frame (0.1f);
		// A Mouse X of 0.5 in a 0.1 s frame is expected to turn the yaw by 2.4° while keeping the
		// distance of 2.
		Assert.Equal (2.4f, orbit.transform.eulerAngles.y, 3);
		Assert.Equal (2, orbit.transform.position.magnitude, 3);
		Input.axes["Mouse Y"] = -100;
		Input.axes["Mouse ScrollWheel"] = -10;
		Engine.Frame (0.1f);
		// Extreme axis values show the limits: the pitch stops at 80° and the distance at 15, and
		// at 0.5 for an opposite scroll.
		Assert.Equal (80, orbit.transform.eulerAngles.x, 3);
		Assert.Equal (15, orbit.transform.position.magnitude, 3);
		Input.axes["Mouse ScrollWheel"] = 10;
		Engine.Frame (0.1f);
		Assert.Equal (0.5f, orbit.transform.position.magnitude, 3);
		Vector3 resting = orbit.transform.position;
		// With the mouse over each pad in turn, the camera must not move.
		foreach (float x in new float[] { 50, 150, 250 }) {
			Input.mousePosition = new Vector3 (x, 50, 0);
			Input.axes["Mouse X"] = 1;
			Engine.Frame (0.1f);
			Assert.Equal (resting, orbit.transform.position);
		}
	}

	[Fact]
	public void ClampAngleWrapsByOneTurnAtMostThenClamps () {
		// One turn is added or taken off, then the angle is clamped. So −370 becomes −10 and 370
		// becomes 10, but −740 becomes −380 and clamps to −20.
		Assert.Equal (-10, MouseLok.ClampAngle (-370, -20, 80));
		Assert.Equal (10, MouseLok.ClampAngle (370, -20, 80));
		Assert.Equal (-20, MouseLok.ClampAngle (-740, -20, 80));
	}

	[Fact]
	public void TruckDrivesStopsAfterNineToElevenSecondsAndStartsTheSpawner () {
		Scenes.Level ();
		MoveTruck truck = Scenes.Find<MoveTruck> ("Truck");
		RandomSpawner spawner = Scenes.Find<RandomSpawner> ("Player");
		Frames (2);
		Assert.Equal (new Vector3 (0, 0, 3), truck.transform.position);
		float seconds = 1;
		for (; !truck.stop; seconds += 0.5f) { Engine.Frame (0.5f); }
		Assert.InRange (seconds, 9, 11);
		Assert.All (truck.tyre, tyre => Assert.Equal (0, tyre.GetComponent<Animator> ().speed));
		Assert.False (truck.GetComponent<AudioSource> ().isPlaying);
		Assert.True (spawner.enabled);
		Vector3 stopped = truck.transform.position;
		Frames (11);
		Assert.Equal (stopped, truck.transform.position);
		// Prefix "S" matches the Soldier and Sniper copies. SpawnA and SpawnB lack the "(Clone)"
		// suffix and are not counted.
		GameObject[] spawned = Clones ("S");
		Assert.Equal (2, spawned.Length);
		Assert.All (spawned, enemy => Assert.Contains (enemy.transform.position, spawner.spawnPoints.Select (point => point.position)));
	}

	// Runs frames while the helicopter is in the scene and returns the points it arrived at, in order;
	// it only ever turns about the vertical axis.
	static List<int> Fly (HeliCopterAI heli, float seconds) {
		List<int> arrivals = new List<int> ();
		for (float t = 0; t < seconds && Engine.scene.Contains (heli.gameObject); t += 0.5f) {
			Engine.Frame (0.5f);
			Assert.Equal (0, heli.transform.eulerAngles.x);
			Assert.Equal (0, heli.transform.eulerAngles.z);
			int at = Array.FindIndex (heli.point, point => point.position.Equals (heli.transform.position));
			// A point is recorded only when it differs from the last one recorded, so a hold at a
			// point counts once.
			if (at >= 0 && (arrivals.Count == 0 || arrivals[^1] != at)) { arrivals.Add (at); }
		}
		return arrivals;
	}

	[Fact]
	public void HelicopterHoldsAtPointOneThenDropsOnePairAtPointTwoAndStaysOnOtherLevels () {
		Application.loadedLevelName = "Level-01";
		Scenes.Level ();
		HeliCopterAI heli = Scenes.Find<HeliCopterAI> ("Helicopter");
		// On Level-01 the route is expected to be 0, 1, 2 within 18 s with no drop yet. One more
		// 0.5 s frame then drops the pair in spawner order.
		Assert.Equal (new[] { 0, 1, 2 }, Fly (heli, 18));
		Assert.Empty (Clones ("Enemy"));
		Fly (heli, 0.5f);
		Assert.Equal (heli.spawner.Select ((spawner, i) => ("Enemy" + i + "(Clone)", spawner.transform.position)),
			Clones ("Enemy").Select (enemy => (enemy.name, enemy.transform.position)));
		Fly (heli, 85);
		Assert.Contains (heli.gameObject, Engine.scene);
	}

	// The first trip starts at once; each later one at point[1] on the way back from point[2].
	[Theory]
	[InlineData ("Level-04", 3)]
	[InlineData ("Level-05", 4)]
	public void HelicopterLeavesTheSceneOnceItsLastTripStarts (string level, int trips) {
		Application.loadedLevelName = level;
		Scenes.Level ();
		HeliCopterAI heli = Scenes.Find<HeliCopterAI> ("Helicopter");
		List<int> expected = new List<int> { 0 };
		// For three trips this builds 0, 1, 2, 1, 0, 1, 2, 1, 0; removing the last entry gives 0,
		// 1, 2, 1, 0, 1, 2, 1. The helicopter leaves on reaching point 1 for the second time,
		// having dropped 2 × (3 − 1) = 4 enemies.
		for (int trip = 1; trip < trips; trip++) { expected.AddRange (new[] { 1, 2, 1, 0 }); }
		expected.RemoveAt (expected.Count - 1);
		Assert.Equal (expected, Fly (heli, 300));
		Assert.DoesNotContain (heli.gameObject, Engine.scene);
		Assert.Equal (2 * (trips - 1), Clones ("Enemy").Length);
	}
}
