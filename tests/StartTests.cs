/*
 * Checks the first start from the Logo scene: default snooze preferences and firstBoot are
 * written, the logo is still showing after 90 frames and has changed to PreMenu by frame 111, and
 * a later start keeps a changed preference.
 */
using UnityEngine;
using Xunit;

public class StartTests {

	[Fact]
	public void FirstStartWritesDefaultsThenLogoFadesIntoTheTitleMenu () {
		using (Game game = new Game ("Logo")) {
			Assert.Equal (3, PlayerPrefs.GetInt ("snoozeCount"));
			Assert.Equal (0, PlayerPrefs.GetInt ("onSnooze"));
			Assert.Equal (10, PlayerPrefs.GetInt ("snoozeMinutes"));
			Assert.Equal (1, PlayerPrefs.GetInt ("firstBoot"));
			PlayerPrefs.SetInt ("snoozeCount", 1);
			game.Do ("frames 90");
			Assert.Equal ("Logo", Game.Scene);
			game.Do ("frames 21");
			Assert.Equal ("PreMenu", Game.Scene);
			PlayerPrefs.path = PlayerPrefs.path;
			// Starting again must keep the snoozeCount of 1 set above, so the defaults are not
			// written over on a later start.
			Host.Start (null);
			Assert.Equal (1, PlayerPrefs.GetInt ("snoozeCount"));
			Assert.DoesNotContain ("Error", game.printed);
		}
	}
}
