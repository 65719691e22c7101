/*
 * Checks the Level's stage triggers, each touched by name through Game.Do: slow and speed time,
 * the stage name and colour paths, and the two endings. The checks read time scale, the player's
 * jump lock and body, camera field of view, text and animation clips, and the scene and
 * PlayerPrefs after the endings load LoadMenu.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StageEventTests {

	[Fact]
	public void SlowTimeHalvesTimeAndLocksJumpsUntilSpeedTimeAndAllFourColoursHideTheHubExit () {
		using (Game game = Game.Level ()) {
			game.Do ("frames 1", "touch SlowTime");
			Assert.Equal (0.5f, Time.timeScale);
			Assert.True (Game.Get<PlayerControl> ("Player").jumpLocked);
			Assert.True (Game.Find ("textLevel").activeSelf);
			Assert.Equal (new Vector3 (0, 2, 0), Game.At ("textSlow"));
			// Three of the four SpeedTime colours already restore time and jumps and show exitHub;
			// the fourth, yellow, hides it again and stores yellowText.
			game.Do ("touch SpeedTime_red", "touch SpeedTime_blue", "touch SpeedTime_green");
			Assert.Equal (1, Time.timeScale);
			Assert.False (Game.Get<PlayerControl> ("Player").jumpLocked);
			Assert.Equal (-500, Game.At ("greenText").z);
			Assert.True (Game.Find ("exitHub").activeSelf);
			game.Do ("touch SpeedTime_yellow");
			Assert.False (Game.Find ("exitHub").activeSelf);
			Assert.Equal (1, PlayerPrefs.GetInt ("yellowText"));
		}
	}

	[Fact]
	public void StageNameAndColourPathsShowThemselvesForAWhile () {
		using (Game game = Game.Level ()) {
			// Seven frames in, the name is shown as 1-1 and the red path is hidden; after seven
			// more the yellow path is shown, and about 184 frames in the name goes out.
			game.Do ("frames 1", "touch StageName", "touch ColorPath", "frames 7");
			Assert.Equal ("1-1", Game.Get<Text> ("t_world_shadow").text);
			Assert.Equal ("HUDin", Game.Get<Animation> ("t_world").clip);
			Assert.False (Game.Find ("redPath").activeSelf);
			Assert.True (Game.Get<AudioSource> ("t_time").isPlaying);
			game.Do ("frames 7");
			Assert.True (Game.Find ("yellowPath").activeSelf);
			game.Do ("frames 170");
			Assert.Equal ("HUDout", Game.Get<Animation> ("t_world").clip);
		}
	}

	[Fact]
	public void EndGameStopsThePlayerAndRunsTheEndingUntilLoadMenuWithProgressReset () {
		using (Game game = Game.Level (("blueCount", 30), ("Blue1", 1))) {
			game.Do ("frames 1", "touch EndGame");
			Assert.Equal (0, Game.Get<Rigidbody2D> ("Player").gravityScale);
			Assert.Equal (5, Camera.main.fieldOfView);
			Assert.True (Game.Find ("textEnd2").activeSelf);
			Assert.True (Game.Find ("whitePanel").activeSelf);
			// The EndGame trigger object is gone at once, with no frame run.
			Assert.Null (GameObject.Find ("EndGame"));
			game.Do ("frames 1500");
			// After 1500 frames the field of view has grown from 5 by eleven steps of 8, to 93.
			Assert.Equal (5 + 8 * 11, Camera.main.fieldOfView);
			Assert.True (Game.Get<Renderer> ("whitePanel").material.color.a > 0.9f);
			game.Do ("frames 300");
			Assert.Equal ("Level", Game.Scene);
			// The Level still runs 1800 frames after EndGame and is replaced by LoadMenu within 60
			// more, with stored counts and pieces cleared.
			game.Do ("frames 60");
			Assert.Equal ("LoadMenu", Game.Scene);
			Assert.Equal (0, PlayerPrefs.GetInt ("blueCount"));
			Assert.Equal (0, PlayerPrefs.GetInt ("Blue1"));
			Assert.DoesNotContain ("Error", game.printed);
		}
	}

	[Fact]
	public void EndGameTwoResetsAndLoadsLoadMenu () {
		using (Game game = Game.Level (("redCount", 7), ("RedComplete", 1))) {
			// EndGame2 loads LoadMenu within one frame and also clears the stored start year.
			game.Do ("frames 1", "touch EndGame2", "frames 1");
			Assert.Equal ("LoadMenu", Game.Scene);
			Assert.Equal (0, PlayerPrefs.GetInt ("redCount"));
			Assert.Equal (0, PlayerPrefs.GetInt ("RedComplete"));
			Assert.Equal (0, PlayerPrefs.GetInt ("year"));
		}
	}
}
