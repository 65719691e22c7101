using System;
using UnityEngine;
using Xunit;

public class HubTests {

	/// <summary>
	/// This is the absolute vertical velocity, not a change, so each check reads what is left three
	/// frames after the input; the asserts compare it to three decimals.
	/// </summary>
	static float Rise () {
		return Game.Get<Rigidbody2D> ("Player").velocity.y;
	}

	[Fact]
	public void TutorialTakesTheLeftStepThenTheRightStepThenJumpsFreely () {
		using (Game game = new Game ("Menu")) {
			// Before the tutorial's left step, neither X nor a tap on the right gives any rise.
			game.Do ("frames 1", "key X", "frames 3");
			Assert.Equal (0, Rise ());
			game.Do ("tap 900 100", "frames 3");
			Assert.Equal (0, Rise ());
			game.Do ("key Z", "frames 3");
			Assert.False (Game.Find ("t_tutorialLeft").activeSelf);
			Assert.Equal (0.1f, Rise (), 3);
			game.Do ("key Z", "frames 3");
			// The second Z pushes whitePillar to z -500; 90 frames later tutorialOn is stored as 1
			// and the right-hand hint is at z 0.
			Assert.Equal (-500, Game.At ("whitePillar").z);
			game.Do ("frames 90");
			Assert.Equal (1, PlayerPrefs.GetInt ("tutorialOn"));
			Assert.Equal (0, Game.At ("t_tutorialRight").z);
			game.Do ("key joystick button 0", "frames 3");
			Assert.Equal (0.1f, Rise (), 3);
			game.Do ("tap 900 100", "frames 3");
			// A right tap finishes the tutorial: tutorialOn becomes -1 and later Z jumps rise 0.4
			// instead of 0.1.
			Assert.Equal (-1, PlayerPrefs.GetInt ("tutorialOn"));
			Assert.False (Game.Find ("whitePillar").activeSelf);
			game.Do ("key Z", "frames 3");
			Assert.Equal (0.4f, Rise (), 3);
			Host.Start ("Menu");
			// With tutorialOn -1 stored, a fresh Menu has no object named tutorial.
			Assert.Null (GameObject.Find ("tutorial"));
			game.Do ("key Escape", "frames 3");
			Assert.Equal ("PreMenu", Game.Scene);
			// Storing tutorialOn 1 directly and reloading checks that the hub resumes at the
			// right-hand step.
			PlayerPrefs.SetInt ("tutorialOn", 1);
			Host.Start ("Menu");
			Assert.False (Game.Find ("t_tutorialLeft").activeSelf);
			Assert.Equal (0, Game.At ("t_tutorialRight").z);
			Assert.Equal (0, Game.At ("whitePillar").z);
		}
	}

	[Fact]
	public void DoorsBlackOutAndMoveThePlayerOrMoveHimAtOnce () {
		using (Game game = new Game ("Menu", ("tutorialOn", -1))) {
			game.Do ("frames 1", "touch doorWorld1", "frames 1");
			Assert.Equal (0, Time.timeScale);
			Assert.False (Game.Get<PlayerControlMenu> ("Player").ativo);
			// Timing traced: the blackboard is near opaque about 28 frames after the touch, the
			// player moves by frame 33 with time still stopped, and by frame 65 the fade is gone
			// and time and control are back.
			game.Do ("frames 27");
			Assert.True (Game.Get<Renderer> ("blackboard").material.color.a > 0.9f);
			Assert.Equal (0, Game.At ("Player").x);
			game.Do ("frames 5");
			Assert.Equal (new Vector3 (100, 5, 0), Game.At ("Player"));
			Assert.Equal (0, Time.timeScale);
			game.Do ("frames 32");
			Assert.Equal (0, Game.Get<Renderer> ("blackboard").material.color.a);
			Assert.Equal (1, Time.timeScale);
			Assert.True (Game.Get<PlayerControlMenu> ("Player").ativo);
			game.Do ("frames 25");
			Assert.True (Game.Find ("world1").activeSelf);
			Assert.False (Game.Find ("world0").activeSelf);
			game.Do ("touch doorWorld2");
			// doorWorld2 moves the player with no frame run at all, so this door skips the
			// blackout.
			Assert.Equal (200, Game.At ("Player").x);
			game.Do ("touch doorWorld3");
			Assert.False (Game.Get<Renderer> ("whiteboard").enabled);
			Assert.Equal (0, Time.timeScale);
			game.Do ("frames 70", "touch teleport");
			Assert.Equal (new Vector3 (-50, 20, 0), Game.At ("Player"));
			Assert.DoesNotContain ("Error", game.printed);
		}
	}

	[Fact]
	public void MenuObjectsStorePlayMoveThePlayerAndOpenPagesButBuyNothing () {
		using (Game game = new Game ("Menu", ("tutorialOn", -1))) {
			game.Do ("frames 1", "touch ButtonPlay", "frames 1");
			Assert.Equal ("Level", Game.Scene);
			Host.Start ("Menu");
			game.Do ("frames 1", "touch BackMenu");
			// BackMenu and RemoveAds move the player at once, with no frame between the touch and
			// the check.
			Assert.Equal (new Vector3 (-36, 45, 0), Game.At ("Player"));
			game.Do ("touch RemoveAds");
			Assert.Equal (new Vector3 (-30, -17, 0), Game.At ("Player"));
			game.Do ("touch Rate", "touch MoreGames", "touch SupportDev1", "touch SupportDev3", "click Quit buy2", "click Quit restore");
			Assert.Contains ("OpenURL https://twitter.com/example_dev", game.printed);
			Assert.Contains ("OpenURL https://devblog.example/download-links/", game.printed);
			foreach (string request in new[] { "buyTier1", "buyTier3", "buyTier2", "restoreClicked" })
				Assert.Contains ("IAP: " + request + ": no purchase was made", game.printed);
			Assert.Equal (0, PlayerPrefs.GetInt ("noAds"));
			game.Do ("touch Play", "frames 1");
			Assert.Equal (DateTime.Now.Year, PlayerPrefs.GetInt ("year"));
			Assert.Equal (DateTime.Now.Hour, PlayerPrefs.GetInt ("hour"));
			Assert.Equal (1, PlayerPrefs.GetInt ("FirstPlay"));
			Assert.False (Game.Get<PlayerControlMenu> ("Player").enabled);
			game.Do ("frames 20");
			// Unlike ButtonPlay, which loads the Level within one frame, the Play door first
			// stores the start time, takes control away and fades QuadBlack in over 20 frames, and
			// the Level is loaded 60 frames in.
			Assert.Equal (1, Game.Get<Renderer> ("QuadBlack").material.color.a, 3);
			game.Do ("frames 40");
			Assert.Equal ("Level", Game.Scene);
			Assert.DoesNotContain ("Error", game.printed);
		}
	}
}
