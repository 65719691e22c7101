/*
 * Checks scene behaviour across the LoadMenu, Level, PreMenu and Menu scenes. It covers timed
 * scene loaders while time is frozen, scenery that moves, blinks, rotates or turns solid on stored
 * completion flags, and texts translated from the current culture. It also checks the joystick
 * probe's printed output and the stage mark colour. Each step advances a set number of frames, so
 * the assertions depend on frame counts.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldTests {

	[Fact]
	public void LoadersLoadTheirScenesEvenFromAFrozenTimeScale () {
		using (Game game = new Game ("LoadMenu")) {
			// A time scale of zero still lets the loader switch scenes between frame 85 and frame
			// 95.
			Time.timeScale = 0;
			game.Do ("frames 85");
			Assert.Equal ("LoadMenu", Game.Scene);
			game.Do ("frames 10");
			Assert.Equal ("Menu", Game.Scene);
			// This loader is built at run time with a delay of 2, and it switches between 115 and
			// 125 frames, which fits 60 frames a second.
			SimpleLoader loader = new GameObject ("loader").AddComponent<SimpleLoader> ();
			loader.sceneToLoad = "PreMenu";
			loader.delay = 2;
			Time.timeScale = 0;
			game.Do ("frames 115");
			Assert.Equal ("Menu", Game.Scene);
			game.Do ("frames 10");
			Assert.Equal ("PreMenu", Game.Scene);
			Host.Start ("Level");
			// Clicking b_back's loadMenu in Level goes back to LoadMenu.
			game.Do ("click b_back loadMenu", "frames 1");
			Assert.Equal ("LoadMenu", Game.Scene);
		}
	}

	[Fact]
	public void SceneryMovesBlinksAndTurnsSolidOnItsCondition () {
		// With GreenComplete set, GhostPlatform is solid and GhostCube is drawn at alpha 0.3.
		using (Game game = new Game ("Level", Game.Started (TimeSpan.Zero, ("GreenComplete", 1)))) {
			game.Do ("frames 1");
			Assert.True (Game.Get<Collider2D> ("GhostPlatform").enabled);
			Assert.Equal (0.3f, Game.Get<Renderer> ("GhostCube").material.color.a);
			// Switching the cube off and on after setting YellowComplete recolours it yellow, so
			// the flag is read again on enable.
			PlayerPrefs.SetInt ("YellowComplete", 1);
			Game.Find ("GhostCube").SetActive (false);
			Game.Find ("GhostCube").SetActive (true);
			Assert.Equal (new Color (1, 1, 0).ToString (), Game.Get<Renderer> ("GhostCube").material.color.ToString ());
			game.Do ("frames 11");
			Assert.True (Game.Get<Renderer> ("InvisiblePlatform").enabled);
			// InvisiblePlatform is still shown at frame 12 and hidden by frame 21.
			game.Do ("frames 9", "tilt 1 2");
			Assert.False (Game.Get<Renderer> ("InvisiblePlatform").enabled);
			game.Do ("frames 1");
			// A tilt of (1, 2) gives a velocity of (70/60, 140/60), which is each axis times
			// 70/60.
			Assert.Equal (new Vector3 (70 / 60f, 140 / 60f, 0).ToString (), Game.Get<Rigidbody> ("GravityCube").velocity.ToString ());
			game.Do ("frames 99");
			// MovingPlatform is at y 0 and, sixty frames later, at y 2.
			Assert.Equal (0, Game.At ("MovingPlatform").y, 3);
			game.Do ("frames 60");
			Assert.Equal (2, Game.At ("MovingPlatform").y, 1);
			Assert.Equal (0.6f, Game.Get<Renderer> ("OffsetScroller").material.GetTextureOffset ("_MainTex").y, 2);
			Assert.InRange (Game.Find ("rotationCube").transform.rotation.eulerAngles.y, 150, 151);
			Assert.Equal (3, Game.Find ("SimpleRotate").transform.rotation.eulerAngles.z, 1);
			Assert.Equal ("Front", Game.Get<Renderer> ("SortLayer").sortingLayerName);
			Image filter = Game.Get<Image> ("FilterTV");
			// FilterTV passes if it either has a sprite or is disabled.
			Assert.True (filter.sprite != null || !filter.enabled);
		}
		using (Game game = new Game ("PreMenu")) {
			game.Do ("frames 1");
			// Placing the background at x -59.99 makes it jump to (26, 0, 15) on the next frame.
			Game.Find ("MovingBackground").transform.localPosition = new Vector3 (-59.99f, 3, 0);
			game.Do ("frames 1");
			Assert.Equal (new Vector3 (26, 0, 15), Game.At ("MovingBackground"));
			game.Do ("frames 20");
			Assert.Null (GameObject.Find ("WhiteFadeMenu"));
		}
	}

	[Fact]
	public void TextsTakeThePortugueseOrSpanishOfTheSystemLanguage () {
		// The culture is restored in finally, so that other tests keep their own culture.
		CultureInfo culture = CultureInfo.CurrentCulture;
		try {
			CultureInfo.CurrentCulture = new CultureInfo ("pt-BR");
			// TimeExpired and snoozeCount 2 are seeded, and the count shows up in the Portuguese
			// snooze label.
			using (Game game = new Game ("Level", Game.Started (TimeSpan.Zero, ("TimeExpired", 1), ("snoozeCount", 2)))) {
				game.Do ("frames 340");
				Assert.Equal ("Pule\nalto", Game.Get<TextMesh> ("TranslateText").text);
				Assert.Equal ("Soneca (2)", Game.Get<Text> ("t_snoozeCount").text);
				// The culture is changed before the restart, so PreMenu's subtitle comes out in
				// Spanish.
				CultureInfo.CurrentCulture = new CultureInfo ("es-ES");
				Host.Start ("PreMenu");
				game.Do ("frames 1");
				Assert.Equal ("Despierta\nya", Game.Get<Text> ("t_subtitle").text);
			}
		} finally {
			CultureInfo.CurrentCulture = culture;
		}
	}

	[Fact]
	public void JoystickProbePrintsButtonsAndWorldMarkColoursStageOne () {
		using (Game game = new Game ("PreMenu")) {
			// The probe prints button 8 as "share" and prints the DpadX value.
			game.Do ("frames 1", "key joystick button 8", "axis DpadX 0.5", "frames 1");
			Assert.Contains ("share", game.printed);
			Assert.Contains ("0.5", game.printed);
			Host.Start ("Menu");
			game.Do ("frames 1");
			Assert.True (Game.Find ("backWhite1").activeSelf);
			// The keyHole mark's colour must rise from red to green to blue.
			Color mark = Game.Get<Image> ("keyHole").color;
			Assert.True (mark.r < mark.g && mark.g < mark.b && mark.b <= 1);
		}
	}
}
