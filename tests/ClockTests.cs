/*
 * Checks the Level's clock and alarm, snoozing and waking, and the hub's Play door. Each test
 * starts from a time that Game.Started writes into a fresh PlayerPrefs file as now minus a given
 * span. The clock is read through the TextMesh on t_time and the alarm through whether alarmScreen
 * is active, after frames run by Game.Do. Where a test restarts a scene with Host.Start inside the
 * same Game, the prefs written by the first scene are still there for the second.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ClockTests {

	static string Shown () {
		return Game.Get<TextMesh> ("t_time").text;
	}

	[Fact]
	public void ClockCountsFromSevenFiftyNineAndAnExpiredStartRingsSnoozesAndWakes () {
		using (Game game = new Game ("Level", Game.Started (TimeSpan.Zero, ("snoozeCount", 3)))) {
			game.Do ("frames 61");
			Assert.Equal ("7*59", Shown ());
			// Setting TimeExpired and restarting the Level in the same Game keeps the stored
			// snoozeCount of 3, which the Snooze label below must show.
			PlayerPrefs.SetInt ("TimeExpired", 1);
			Host.Start ("Level");
			game.Do ("frames 181");
			Assert.True (Game.Find ("alarmScreen").activeSelf);
			Assert.Equal ("alarm", Game.Get<AudioSource> ("t_time").clip.name);
			Assert.False (Game.Get<PlayerControl> ("Player").enabled);
			// The snooze button is hidden at first; 150 frames later the label reads the stored
			// count and the back button is still not interactable.
			Assert.False (Game.Find ("b_snooze").activeSelf);
			game.Do ("frames 150");
			Assert.Equal ("Snooze (3)", Game.Get<Text> ("t_snoozeCount").text);
			Assert.False (Game.Get<Button> ("b_back").interactable);
			game.Do ("click t_time snoozeClicked", "frames 1");
			Assert.Equal ("Level", Game.Scene);
			Assert.Equal (2, PlayerPrefs.GetInt ("snoozeCount"));
			game.Do ("frames 61");
			Assert.Equal ("0*09", Shown ());
			Assert.False (Game.Find ("alarmScreen").activeSelf);
			game.Do ("click t_time wakeUpClicked", "frames 1");
			Assert.Equal ("LoadMenu", Game.Scene);
			Assert.Equal (0, PlayerPrefs.GetInt ("TimeExpired"));
			// Waking clears TimeExpired and FirstPlay and puts snoozeCount back from 2 to 3.
			Assert.Equal (0, PlayerPrefs.GetInt ("FirstPlay"));
			Assert.Equal (3, PlayerPrefs.GetInt ("snoozeCount"));
			Assert.DoesNotContain ("Error", game.printed);
		}
	}

	// What the clock shows a second into the Level, and whether the alarm has come.
	static string Countdown (TimeSpan ago) {
		using (Game game = new Game ("Level", Game.Started (ago))) {
			game.Do ("frames 61");
			return Shown () + (Game.Find ("alarmScreen").activeSelf ? " alarm" : "");
		}
	}

	[Fact]
	public void CountdownShowsTheTimeLeftAndRingsAtSevenFiftyNine () {
		// The expected strings fit eight hours counted from the stored start and shown as whole
		// hours*minutes: 8:00 − 1:05 leaves just under 6:55, so 6*54; 8:00 − 7:58:50 leaves just
		// under 1:10, so 0*01; 8:00 − 7:59 leaves under a minute, so 0*00 and the alarm.
		Assert.Equal ("6*54", Countdown (new TimeSpan (1, 5, 0)));
		Assert.Equal ("0*01", Countdown (new TimeSpan (7, 58, 50)));
		Assert.Equal ("0*00 alarm", Countdown (new TimeSpan (7, 59, 0)));
		Assert.Equal ("-1*59 alarm", Countdown (new TimeSpan (8, 0, 0)));
	}

	[Fact]
	public void SnoozeCountsDownToTheAlarmAndNoSnoozeLeftDisablesItsButton () {
		using (Game game = new Game ("Level", Game.Started (TimeSpan.Zero, ("onSnooze", 1), ("snoozeMinutes", 1), ("snoozeCount", 0)))) {
			game.Do ("frames 61");
			Assert.Equal ("0*00", Shown ());
			Assert.False (Game.Find ("alarmScreen").activeSelf);
			// 3600 frames are a minute at 60 frames a second, matching snoozeMinutes 1.
			game.Do ("frames 3600");
			Assert.True (Game.Find ("alarmScreen").activeSelf);
			game.Do ("frames 150");
			Assert.False (Game.Get<Button> ("b_snooze").interactable);
			Assert.Equal ("Snooze (0)", Game.Get<Text> ("t_snoozeCount").text);
			Assert.Equal (0, PlayerPrefs.GetInt ("onSnooze"));
		}
	}

	// What the Play door in the hub decides about a start time stored some time ago.
	static int Expired (TimeSpan ago, params (string, int)[] more) {
		using (Game game = new Game ("Menu", Game.Started (ago, more))) {
			game.Do ("frames 1", "touch Play", "frames 61");
			Assert.Equal ("Level", Game.Scene);
			return PlayerPrefs.GetInt ("TimeExpired");
		}
	}

	[Fact]
	public void PlayDoorLetsAShortSleepGoOnAndExpiresALongOne () {
		Assert.Equal (0, Expired (TimeSpan.FromMinutes (10)));
		Assert.Equal (1, Expired (TimeSpan.FromDays (1)));
		Assert.Equal (1, Expired (TimeSpan.FromDays (3)));
		// A start two days in the future counts as expired, just as one two days back does.
		Assert.Equal (1, Expired (TimeSpan.FromDays (-2)));
		// sleepingPills keeps even a three-day-old start from expiring, while onSnooze expires a
		// ten-minute-old one.
		Assert.Equal (0, Expired (TimeSpan.FromDays (3), ("sleepingPills", 1)));
		Assert.Equal (1, Expired (TimeSpan.FromMinutes (10), ("onSnooze", 1)));
		// Expired's Game has deleted its file, but PlayerPrefs still holds that run's values in
		// memory because its path was not changed, so this reads what the onSnooze run left: the
		// Play door cleared onSnooze.
		Assert.Equal (0, PlayerPrefs.GetInt ("onSnooze"));
		// DateTime.Now − DateTime.Today puts the stored start at today's midnight; from 9:00 on,
		// that start is at least nine hours back, which must count as expired.
		if (DateTime.Now.Hour >= 9)
			Assert.Equal (1, Expired (DateTime.Now - DateTime.Today));
	}

	[Fact]
	public void SleepingPillsFreezeTheClockAndKeepTheFirstPlayUnstored () {
		using (Game game = new Game ("Menu", ("sleepingPills", 1))) {
			game.Do ("frames 1", "touch Play", "frames 61");
			Assert.Equal (0, PlayerPrefs.GetInt ("FirstPlay"));
			game.Do ("frames 120");
			// With sleepingPills and no stored start, the clock shows the fixed text 9*99 instead
			// of a countdown.
			Assert.Equal ("9*99", Shown ());
		}
	}
}
