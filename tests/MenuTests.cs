/*
 * These tests build a new menu for each test, since xUnit makes a fresh instance per test. They
 * call Main's handlers as the interface kit's buttons would, with a bare named sprite as the
 * clicked button. They then check the panel alphas, the objective label, the saved unlocks and
 * what was printed for ads, loading and quitting.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest {
	Main main;

	public MenuTests () { main = Scenes.Menu (); }

	static UISprite Button (string name) { return Scenes.Make<UISprite> (name); }

	[Fact]
	public void StartRestoresTimeOpensLevelTypesOnceAndUnlocksSavedLevels () {
		// A time scale of 0 and a set next-level flag are expected to come back as 1 and false
		// after Start, with the level types shown at once.
		Time.timeScale = 0;
		switcher.IsNextLevelClick = true;
		PlayerPrefs.SetInt ("Level3Unlocked", 1);
		PlayerPrefs.SetInt ("Level8Unlocked", 1);
		Engine.Frame (0.5f);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (1, main.levelType.alpha);
		Assert.False (switcher.IsNextLevelClick);
		// Saved levels 3 and 8 are buttons 1 and 5, the only ones expected to get a collider and
		// the BUttons_20 sprite.
		Assert.Equal (new[] { "3", "8" }, main.buttons.Where (b => b.GetComponent<BoxCollider> ().enabled).Select (b => b.name));
		Assert.Equal (new[] { "Locked", "BUttons_20", "Locked", "Locked", "Locked", "BUttons_20", "Locked", "Locked" }, main.buttons.Select (b => b.spriteName));
	}

	[Fact]
	public void NavigationShowsLevelTypesThenAModeAndBackFadesItOut () {
		Engine.Frame (0.5f);
		Assert.Equal (0, main.levelType.alpha);
		main.LevelTypeSelection ();
		Assert.Equal (new float[] { 0, 1 }, new[] { main.start.alpha, main.levelType.alpha });
		main.levelSelection (Button ("Defend"));
		Assert.Equal (new float[] { 0, 1, 0 }, new[] { main.levelType.alpha, main.defend.alpha, main.timetrial.alpha });
		// Defend leaves the objective label untouched; TimeTrial fills it.
		Assert.Null (main.lbl2txt.text);
		main.loadLevel (Button ("back"));
		Assert.Equal (new float[] { 1, 0 }, new[] { main.levelType.alpha, main.defend.alpha });
		// Going back from a mode panel returns to the level types and asks for the StartApp ad.
		Assert.Equal ("ShowStartApp\n", log.ToString ());
		main.levelSelection (Button ("TimeTrial"));
		Assert.Equal (new float[] { 0, 0, 1 }, new[] { main.levelType.alpha, main.defend.alpha, main.timetrial.alpha });
		Assert.Equal ("Objective(s): Survive the enemy attack", main.lbl2txt.text);
		main.loadLevel (Button ("back"));
		Assert.Equal (new float[] { 1, 0 }, new[] { main.levelType.alpha, main.timetrial.alpha });
	}

	[Theory]
	[InlineData ("4", 5)]
	[InlineData ("10", 11)]
	public void LoadLevelShowsLoadingAndAdsThenLoadsTheNextIndexAfterThreeSeconds (string name, int index) {
		main.loadLevel (Button (name));
		Assert.Equal (int.Parse (name), Main.level);
		Assert.True (main.LoadingPanel.activeSelf);
		Assert.Equal ("ShowBothBottomNativeAds\n", log.ToString ());
		Frames (2);
		Assert.EndsWith ("ShowAdmob\n", log.ToString ());
		Frames (3);
		// Five frames in, the load must not have happened yet; it comes in the sixth.
		Assert.DoesNotContain ("LoadLevel", log.ToString ());
		Frames (1);
		Assert.EndsWith ("LoadLevel " + index + "\n", log.ToString ());
		Assert.Empty (Engine.scene);
	}

	[Fact]
	public void EscapeShowsTheQuitPanelNoHidesItYesQuits () {
		// The key counts only for this frame. No prints nothing, while Yes prints Quit.
		Input.keysDown.Add (KeyCode.Escape);
		Engine.Frame (0.5f);
		Assert.Equal (1, main.quitpanel.alpha);
		main.YesNo (Button ("No"));
		Assert.Equal (0, main.quitpanel.alpha);
		Assert.Equal ("", log.ToString ());
		main.YesNo (Button ("Yes"));
		Assert.Equal ("Quit\n", log.ToString ());
	}

	[Fact]
	public void MoreGamesAndRateUsOpenTheirStoreAddresses () {
		main.Morelink ();
		main.OnRateUsClick ();
		// The more-games link is opened before the rating page, in call order.
		Assert.Equal ("OpenURL https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en\n"
			+ "OpenURL market://details?id=com.example.commando.war.killer.assassin.free\n", log.ToString ());
	}

	[Fact]
	public void FinishedFillsTheLoadingBarOverTheLoadingSequence () {
		main.loadLevel (Button ("4"));
		main.finished ();
		UISprite bar = main.prloader.GetComponent<UISprite> ();
		Frames (3);
		Assert.Equal (0.5f, bar.fillAmount);
		Frames (3);
		// The bar is clamped at 1 and already full when LoadLevel 5 is printed.
		Assert.Equal (1, bar.fillAmount);
		Assert.EndsWith ("LoadLevel 5\n", log.ToString ());
	}
}
