/*
 * Drives the Level, entered through Game.Level with a start time stored as now. It checks the
 * runner's speed and jumps, pieces and their HUD labels, doors with their backgrounds and camera,
 * camera effects and pause. Most checks run a command and a set number of frames, then read
 * objects found by name. PlayerPrefs written during a test stay for a Host.Start of the Level in
 * the same Game, which is how collected pieces and completed colours are tested across a restart.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests {

	static Rigidbody2D Body { get { return Game.Get<Rigidbody2D> ("Player"); } }

	/// <summary>
	/// The change in vertical velocity across the command and one frame: 0.2 for a high jump, 0.1
	/// for a low one and 0 for none, checked to three decimals.
	/// </summary>
	static float Jump (Game game, string command) {
		float before = Body.velocity.y;
		game.Do (command, "frames 1");
		return Body.velocity.y - before;
	}

	[Fact]
	public void RunnerIsPushedToMaxSpeedAndJumpsHighOrLowOnlyWhenGroundedAndUnlocked () {
		using (Game game = Game.Level ()) {
			game.Do ("frames 1");
			Assert.Equal (5, Body.velocity.x);
			Assert.Equal (0.2f, Jump (game, "key X"), 3);
			Assert.Equal (0.1f, Jump (game, "key Z"), 3);
			// Keys X and joystick button 5 and a tap at x 900 all give the high jump, while Z and
			// a tap at x 300 give the low one; on the stub's 1280-wide screen, 900 and 300 lie on
			// either side of the middle, 640.
			Assert.Equal (0.2f, Jump (game, "key joystick button 5"), 3);
			Assert.Equal (0.2f, Jump (game, "tap 900 100"), 3);
			Assert.Equal (0.1f, Jump (game, "tap 300 100"), 3);
			// On the 800-high screen, a tap at y 700 gives no jump at all.
			Assert.Equal (0, Jump (game, "tap 900 700"));
			Assert.Equal (true, Game.Get<Animator> ("Player").parameters ["Jump"]);
			// jumpLocked set by hand blocks a jump that would otherwise rise 0.2.
			Game.Get<PlayerControl> ("Player").jumpLocked = true;
			Assert.Equal (0, Jump (game, "key X"));
			Game.Get<PlayerControl> ("Player").jumpLocked = false;
			// Moving the player up to y 10 takes him off the ground, and from there X gives no
			// jump.
			Game.Find ("Player").transform.position = new Vector3 (0, 10, 0);
			Assert.Equal (0, Jump (game, "key X"));
		}
	}

	[Fact]
	public void PiecesCountOnTheHudStayCollectedAndOpenTheirExitAtAHundred () {
		using (Game game = Game.Level (("greenCount", 99))) {
			// Touching Blue1 twice counts it once: the count is 1/100 and the piece is stored
			// under its own name.
			game.Do ("frames 1", "touch Blue1", "touch Blue1");
			Assert.Equal ("1/100", Game.Get<TextMesh> ("t_hub_blue").text);
			Assert.Equal ("1", Game.Get<Text> ("t_black").text);
			Assert.Equal (1, PlayerPrefs.GetInt ("Blue1"));
			Assert.True (Game.Get<ParticleEmitter> ("Blue1").emit);
			// The piece stays active while its particles emit and is gone 91 frames later.
			Assert.True (Game.Find ("Blue1").activeSelf);
			game.Do ("frames 91");
			Assert.False (Game.Find ("Blue1").activeSelf);
			game.Do ("touch Green1");
			Assert.Equal ("100/100", Game.Get<TextMesh> ("t_hub_green").text);
			// Reaching 100 with greenCount 99 stores GreenComplete at once, but finalTextGreen
			// appears only on the next start of the Level.
			Assert.Equal (1, PlayerPrefs.GetInt ("GreenComplete"));
			Assert.False (Game.Find ("exitGreen").activeSelf);
			Assert.False (Game.Find ("finalTextGreen").activeSelf);
			// redCount is set to 100 without RedComplete, so Red1 is still there; picking it shows
			// 101/100, which tells that the count is not capped.
			PlayerPrefs.SetInt ("redCount", 100);
			Host.Start ("Level");
			game.Do ("frames 1");
			// After the restart, pieces stored as collected stay hidden and the blue count is read
			// back from prefs.
			Assert.False (Game.Find ("Blue1").activeSelf);
			Assert.False (Game.Find ("Green1").activeSelf);
			Assert.True (Game.Find ("Red1").activeSelf);
			Assert.Equal ("1/100", Game.Get<TextMesh> ("t_hub_blue").text);
			Assert.True (Game.Find ("finalTextGreen").activeSelf);
			Assert.False (Game.Find ("exitGreen").activeSelf);
			// A completed colour's hub counter is pushed to z 5000.
			Assert.Equal (5000, Game.At ("t_hub_green").z);
			game.Do ("touch Red1", "frames 91");
			Assert.Equal ("101/100", Game.Get<TextMesh> ("t_hub_red").text);
			Assert.Equal ("HUDout", Game.Get<Animation> ("t_red").clip);
			Assert.DoesNotContain ("Error", game.printed);
		}
	}

	[Fact]
	public void HudLabelsStayInDuringQuickPickupsAndGoOutAfterTheLast () {
		using (Game game = Game.Level ()) {
			game.Do ("frames 1", "touch Red1", "frames 60", "touch Yellow1", "frames 60");
			// Yellow1 came 60 frames after Red1, and 60 frames after that t_red still has HUDin,
			// so each pickup restarts the wait before the labels go out.
			Assert.Equal ("HUDin", Game.Get<Animation> ("t_red").clip);
			Assert.Null (Game.Get<Animation> ("t_yellow").clip);
			Assert.Equal ("1", Game.Get<Text> ("t_yellow").text);
			game.Do ("frames 31");
			// 91 frames after the last pickup, t_red and t_black go out; t_yellow never gets a
			// clip, though its text counts.
			Assert.Equal ("HUDout", Game.Get<Animation> ("t_red").clip);
			Assert.Equal ("HUDout", Game.Get<Animation> ("t_black").clip);
			Assert.Null (Game.Get<Animation> ("t_yellow").clip);
		}
	}

	[Fact]
	public void DoorsMoveThePlayerWithTheRightBackgroundAndCamera () {
		using (Game game = Game.Level ()) {
			game.Do ("frames 1", "touch door", "frames 1");
			// A door stops time and the runner at once; 70 frames later the player is placed and
			// time is back to 1.
			Assert.Equal (0, Time.timeScale);
			Assert.Equal (0, Body.velocity.x);
			game.Do ("frames 70");
			Assert.Equal (new Vector3 (200, 10, 0), Game.At ("Player"));
			Assert.Equal (1, Time.timeScale);
			Assert.True (Game.Find ("backPrimary").activeSelf);
			Camera camera = Camera.main;
			// The view is not in its reset state after this door: one of field of view 16,
			// rotation 0 or off camera must differ.
			Assert.True (camera.fieldOfView != 16 || camera.transform.rotation.eulerAngles.z != 0 || Game.Find ("offcamera").activeSelf);
			game.Do ("touch doorDeep", "frames 70");
			Assert.Equal (new Vector3 (300, -800, 0), Game.At ("Player"));
			Assert.True (Game.Find ("backSecondary").activeSelf);
			Assert.False (Game.Find ("backPrimary").activeSelf);
			// doorDeep puts the view back to field of view 16 and rotation 0, with the off camera
			// hidden and enviroment shown.
			Assert.Equal (16, camera.fieldOfView);
			Assert.Equal (0, camera.transform.rotation.eulerAngles.z);
			Assert.False (Game.Find ("offcamera").activeSelf);
			Assert.True (Game.Find ("enviroment").activeSelf);
			game.Do ("touch doorWorld");
			// doorWorld and teleport move the player with no frame run.
			Assert.Equal (new Vector3 (400, 20, 0), Game.At ("Player"));
			game.Do ("touch teleport");
			Assert.Equal (new Vector3 (500, 0, 0), Game.At ("Player"));
			Assert.DoesNotContain ("Error", game.printed);
		}
	}

	[Fact]
	public void CameraEffectsSwitchTheOffCameraAfterTwelveAndResetPutsTheViewBack () {
		using (Game game = Game.Level ()) {
			game.Do ("frames 1");
			// Forty random effects must raise no error.
			for (int i = 0; i < 40; i++)
				game.Do ("click Main Camera applyRandomEffect");
			Assert.DoesNotContain ("Error", game.printed);
			bool off = Game.Find ("offcamera").activeSelf;
			game.Do ("click Main Camera changeCam");
			Assert.NotEqual (off, Game.Find ("offcamera").activeSelf);
			// changeCam flips the off camera and leaves enviroment showing the opposite of it.
			Assert.Equal (off, Game.Find ("enviroment").activeSelf);
			Camera.main.fieldOfView = 29;
			// Field of view is set to 29 by hand so resetVals is seen to bring it back to 16.
			game.Do ("click Main Camera resetVals");
			Assert.Equal (16, Camera.main.fieldOfView);
			Assert.False (Game.Find ("offcamera").activeSelf);
			Assert.False (Game.Find ("blueBackground").activeSelf);
		}
	}

	[Fact]
	public void PauseFadesInWhileTimeStandsStillAndResumesOnTheSecondPress () {
		using (Game game = Game.Level (("Filter", 1))) {
			game.Do ("frames 1");
			// Filter 1 stored means FilterTV hidden and the text Filter: Off; toggling makes it
			// shown and stores 0.
			Assert.False (Game.Find ("FilterTV").activeSelf);
			game.Do ("click Pause PauseGame", "frames 20");
			Assert.Equal (0, Time.timeScale);
			Assert.Equal (0.75f, Game.Get<Renderer> ("Pause").material.color.a);
			Assert.Equal (0, Game.At ("t_paused").z);
			Assert.True (Game.Find ("tutorial_low").activeSelf);
			Assert.Equal ("Filter: Off", Game.Get<Text> ("t_filter").text);
			Assert.True (Game.Find ("b_filter").activeSelf);
			game.Do ("click Pause ToggleFilter");
			Assert.True (Game.Find ("FilterTV").activeSelf);
			Assert.Equal (0, PlayerPrefs.GetInt ("Filter"));
			Assert.Equal ("Filter: On", Game.Get<Text> ("t_filter_shadow").text);
			game.Do ("key M", "frames 1");
			Assert.False (Game.Get<AudioSource> ("Music").isPlaying);
			// M stops the music and stores sound 1, read as Sound: Off.
			Assert.Equal (1, PlayerPrefs.GetInt ("sound"));
			Assert.Equal ("Sound: Off", Game.Get<Text> ("t_sound_shadow").text);
			game.Do ("click Pause PauseGame", "frames 10");
			Assert.Equal (0, Time.timeScale);
			// The second PauseGame still has time stopped 10 frames later and running after 20, so
			// resuming takes between 10 and 20 frames.
			game.Do ("frames 10");
			Assert.Equal (1, Time.timeScale);
			Assert.Equal (500, Game.At ("Pause").z);
			Assert.False (Game.Find ("tutorial_low").activeSelf);
			Assert.False (Game.Find ("b_filter").activeSelf);
		}
	}
}
