/*
 * Drives the PreMenu title menu with simulated stick and joystick-button input and checks the
 * outcomes. The stick wraps its selection over the four buttons, and button 1 plays, quits or
 * opens credits. While credits are open, button 2 closes them. Button 3 goes back to Logo. The
 * options panel sets the sound and filter preferences, and a reset keeps those two. Selection is
 * read from the MenuController's EventSystem.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class TitleMenuTests {

	/// <summary>
	/// Reads the name of the object that the MenuController's EventSystem has selected, so tests
	/// can compare it with a button name.
	/// </summary>
	static string Selected () {
		return Game.Get<EventSystem> ("MenuController").currentSelectedGameObject.name;
	}

	/// <summary>
	/// Pushes the vertical axis for one frame, releases it, then waits 10 frames, so each call
	/// makes one separate stick move.
	/// </summary>
	static void Step (Game game, int direction) {
		game.Do ("axis Vertical " + direction, "frames 1", "axis Vertical 0", "frames 10");
	}

	[Fact]
	public void StickWrapsOverTheFourButtonsAndButtonOnePlaysOrQuits () {
		using (Game game = new Game ("PreMenu")) {
			game.Do ("frames 1");
			// From the starting b_Play, a single +1 step lands on b_exit, which shows the wrap.
			Step (game, 1);
			Assert.Equal ("b_exit", Selected ());
			Step (game, -1);
			Assert.Equal ("b_Play", Selected ());
			Step (game, 1);
			// Button 1 on b_exit quits; the quit shows both in Engine.quit and in the printed log.
			game.Do ("key joystick button 1", "frames 1");
			Assert.True (Engine.quit);
			Assert.Contains ("Application.Quit", game.printed);
			// A fresh PreMenu start selects b_Play, so button 1 loads Menu.
			Host.Start ("PreMenu");
			game.Do ("frames 1", "key joystick button 1", "frames 1");
			Assert.Equal ("Menu", Game.Scene);
		}
	}

	[Fact]
	public void CreditsOpenWithButtonOneLockTheStickAndCloseWithButtonTwo () {
		using (Game game = new Game ("PreMenu")) {
			game.Do ("frames 1");
			Step (game, 1);
			Step (game, -1);
			Step (game, -1);
			Step (game, -1);
			Assert.Equal ("b_Credits", Selected ());
			// Opening credits shows the credits object and hides b_exit.
			game.Do ("key joystick button 1", "frames 60");
			Assert.True (Game.Find ("credits").activeSelf);
			Assert.False (Game.Find ("b_exit").activeSelf);
			// While credits are open, a stick step followed by button 1 changes neither the
			// selection nor the scene.
			Step (game, -1);
			game.Do ("key joystick button 1", "frames 60");
			Assert.Equal ("b_Credits", Selected ());
			Assert.Equal ("PreMenu", Game.Scene);
			// Button 2 closes credits and brings b_exit back.
			game.Do ("key joystick button 2", "frames 30");
			Assert.False (Game.Find ("credits").activeSelf);
			Assert.True (Game.Find ("b_exit").activeSelf);
			Step (game, -1);
			Assert.Equal ("b_Options", Selected ());
			// Button 3 leaves the menu for the Logo scene.
			game.Do ("key joystick button 3", "frames 1");
			Assert.Equal ("Logo", Game.Scene);
		}
	}

	[Fact]
	public void OptionsToggleSoundAndFilterAndResetKeepsThem () {
		// Starts with blueCount 40 and tutorialOn -1, so the reset has progress to clear.
		using (Game game = new Game ("PreMenu", ("blueCount", 40), ("tutorialOn", -1))) {
			game.Do ("frames 1", "click MenuController optionsPressed", "frames 1");
			Assert.True (Game.Find ("b_reset").activeSelf);
			Assert.False (Game.Find ("b_Play").activeSelf);
			Step (game, -1);
			Assert.Equal ("b_Play", Selected ());
			game.Do ("click MenuController SoundPressed", "click MenuController FilterPressed");
			// A stored 1 for sound or Filter is shown as "Off" on the button labels.
			Assert.Equal (1, PlayerPrefs.GetInt ("sound"));
			Assert.Equal (1, PlayerPrefs.GetInt ("Filter"));
			Assert.Equal ("Sound: Off", Game.Get<Text> ("b_sound").text);
			Assert.Equal ("Filter: Off", Game.Get<Text> ("b_filter").text);
			// The reset zeroes progress but keeps sound and Filter, and it disables b_reset.
			game.Do ("click MenuController ResetProgress");
			Assert.Equal (0, PlayerPrefs.GetInt ("blueCount"));
			Assert.Equal (0, PlayerPrefs.GetInt ("tutorialOn"));
			Assert.Equal (1, PlayerPrefs.GetInt ("sound"));
			Assert.Equal (1, PlayerPrefs.GetInt ("Filter"));
			Assert.False (Game.Get<Button> ("b_reset").interactable);
			game.Do ("click MenuController SoundPressed");
			Assert.Equal ("Sound: On", Game.Get<Text> ("b_sound").text);
			game.Do ("click MenuController ExitOptions");
			Assert.True (Game.Find ("b_Play").activeSelf);
			game.Do ("click MenuController optionsPressed");
			Step (game, 1);
			Assert.Equal ("b_exit", Selected ());
			// The two link buttons are checked only through the OpenURL lines in the printed log.
			game.Do ("click MenuController TwitterPressed", "click MenuController DevblogPressed");
			Assert.Contains ("OpenURL https://twitter.com/example_dev", game.printed);
			Assert.Contains ("OpenURL https://devblog.example/", game.printed);
		}
	}
}
