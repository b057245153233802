// One test a job of shared/JOBS.md, driven through the host as the program runs it, then the
// branches the jobs rest on. The engine state is static, so the tests of this one class run in turn.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class JobTests {
	/// <summary>
	/// The console is redirected here, so sounds, logs and stored prefs printed by the stubs can be
	/// searched per test.
	/// </summary>
	readonly StringWriter log = new StringWriter();

	public JobTests()
	{
		// xUnit builds a new instance for each test, so this resets the static prefs and quit flag
		// that an earlier test may have left set.
		PlayerPrefs.DeleteAll();
		Application.quit = false;
		Console.SetOut(log);
	}

	static void Run(params string[] commands)
	{
		foreach (string command in commands) Host.Run(command);
	}

	/// <summary>
	/// Host.Screen rebuilds its lines from the last frame's draw list, so the line must match
	/// exactly, style background included.
	/// </summary>
	static bool Shows(string line) { return Host.Screen().Contains(line); }

	[Fact]
	public void Job1_MenuStartAsksForAnAdAndHidesTheUnlockLabel()
	{
		Host.Load(0);
		// Load runs Start and a first frame; the ADSManager stub writes this text when an
		// interstitial is asked for.
		Assert.Contains("interstitial asked for", log.ToString());
		Assert.True(Shows("GUIText UnlockLabel size 48 hidden"));
	}

	[Fact]
	public void Job2_VibrationToggleStoresTwoThenOne()
	{
		Host.Load(0);
		// The point 1100,10 falls inside the button at 1088,2 sized 64x72, since 1088 <= 1100 <
		// 1152 and 2 <= 10 < 74.
		Run("click 1100 10");
		Assert.Equal(2, PlayerPrefs.GetInt("vibration"));
		Assert.True(Shows("Button 1088,2 64x72 \"\" bg ima3"));
		Run("click 1100 10");
		Assert.Equal(1, PlayerPrefs.GetInt("vibration"));
		Assert.True(Shows("Button 1088,2 64x72 \"\" bg ima2"));
		// AudioSource takes its GameObject's name, so each click's camera sound prints this line
		// once.
		Assert.Equal(2, Regex.Matches(log.ToString(), "Main Camera sound plays").Count);
	}

	[Fact]
	public void Job3_MusicToggleMutesThenUnmutes()
	{
		Host.Load(0);
		Run("click 970 10");
		Assert.Equal(2, PlayerPrefs.GetInt("music"));
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Shows("Button 960,2 64x72 \"\" bg ima"));
		Run("click 970 10");
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.Equal(1, AudioListener.volume);
		Assert.True(Shows("Button 960,2 64x72 \"\" bg ima1"));
	}

	[Fact]
	public void Job4_PlayStoresModeAndShowsTheWorldList()
	{
		Host.Load(0);
		Run("click 1000 100");
		Assert.Equal(1, PlayerPrefs.GetInt("mode"));
		Assert.True(Shows("DrawTexture 0,65 1280x130 City_Image"));
	}

	[Fact]
	public void Job5_WorldBandsLoadTheirLevelsAndEscapeGoesBack()
	{
		foreach (var (y, level) in new[] { (100, 1), (250, 2), (400, 5), (500, 3), (650, 4) }) {
			Host.Load(0);
			Run("click 1000 100");
			// Setting mode back to 0 makes the check below prove that the world band itself stores
			// 1 again.
			PlayerPrefs.SetInt("mode", 0);
			Run("click 640 " + y);
			Assert.Equal(1, PlayerPrefs.GetInt("mode"));
			Assert.Equal(level, Application.loadedLevel);
		}
		Host.Load(0);
		Run("click 1000 100", "key Escape");
		Assert.True(Shows("Button 914,80 366x102 \"\""));
		Assert.False(Application.quit);
	}

	[Fact]
	public void Job6_QuitButtonAndEscapeOnTheMenuQuit()
	{
		Host.Load(0);
		Run("click 1000 300");
		Assert.True(Application.quit);
		// The flag is cleared so the Escape check below cannot pass on the value left by the
		// button.
		Application.quit = false;
		Host.Load(0);
		Run("key Escape");
		Assert.True(Application.quit);
	}

	[Fact]
	public void Job7_RemoveAdsAsksBillingWhichLeavesItUnpaid()
	{
		Host.Load(0);
		Run("click 1000 450");
		Assert.Contains("Purchase Request", log.ToString());
		// An unset key reads as an empty string, so this shows that billing stored nothing.
		Assert.Equal("", PlayerPrefs.GetString("remove_ads"));
		Assert.True(Shows("Button 914,400 365x102 RemoveAds"));
	}

	[Fact]
	public void AdsRemoved_NoInterstitialNoButtonAndEscapeDoesNotQuit()
	{
		// This is set before Load so that the scripts' Start sees it.
		PlayerPrefs.SetString("remove_ads", "true");
		Host.Load(0);
		Run("key Escape");
		Assert.DoesNotContain("interstitial", log.ToString());
		Assert.DoesNotContain(Host.Screen(), line => line.Contains("RemoveAds"));
		Assert.False(Application.quit);
	}

	[Fact]
	public void Job8_HudShowsScoreGaugeAndCans()
	{
		string[] images = { "ima", "ima1", "ima2", "ima3", "ima4", "ima5" };
		for (int gas = 1; gas <= 6; gas++) {
			PlayerPrefs.SetInt("gaslevel", gas);
			PlayerPrefs.SetInt("gasno", 3);
			Host.Load(1);
			Assert.True(Shows("Label 630,5 200x200 \"0\""));
			// The gauge image is picked from the gas level, for example gas 4 gives images[3],
			// "ima3".
			Assert.True(Shows("Label 1,1 100x60 \" \" bg " + images[gas - 1]));
			Assert.True(Shows("Label 110,1 50x50 \"3\""));
		}
	}

	[Fact]
	public void Job9_GasDropsEveryMinuteAndIsReadBack()
	{
		PlayerPrefs.SetInt("gaslevel", 4);
		PlayerPrefs.SetInt("gasno", 2);
		Host.Load(1);
		// A wait of 59 seconds runs about 59 / 0.02 = 2950 frames, which stays short of the
		// minute; the next 2 seconds cross it.
		Run("wait 59");
		Assert.Equal(4, PlayerPrefs.GetInt("gaslevel"));
		Run("wait 2");
		Assert.Equal(3, PlayerPrefs.GetInt("gaslevel"));
		// A new level reads the stored gas back: level 3 gives "ima2".
		Host.Load(2);
		Assert.True(Shows("Label 1,1 100x60 \" \" bg ima2"));
	}

	[Theory]
	[InlineData(2, 3, 5, 4)]
	[InlineData(2, 6, 1, 6)]
	[InlineData(0, 0, 5, 1)]
	public void Gas_RefillAtLevelOneCapOfSixAndZeroCanBump(int level, int cans, int newLevel, int newCans)
	{
		PlayerPrefs.SetInt("gaslevel", level);
		PlayerPrefs.SetInt("gasno", cans);
		Host.Load(1);
		// Each row gives the stored gas and cans before one wait of 61 seconds, which crosses a
		// single minute mark, and the values expected after it.
		Run("wait 61");
		Assert.Equal(newLevel, PlayerPrefs.GetInt("gaslevel"));
		Assert.Equal(newCans, PlayerPrefs.GetInt("gasno"));
	}

	[Fact]
	public void Job10_ScoreOnlyPastTheHurdle()
	{
		Host.Load(1);
		// Load puts the hurdle at x -1; moving it to 1 checks that a pass before the hurdle scores
		// nothing and keeps the flag set.
		GameObject.FindWithTag("Hurdle").transform.position = new Vector3(1, 0, 0);
		Run("pass");
		Assert.Equal(0, scoring.score);
		Assert.True(scoring.UpdateScore);
		GameObject.FindWithTag("Hurdle").transform.position = new Vector3(-1, 0, 0);
		Run("wait 0.02");
		Assert.Equal(1, scoring.score);
		Assert.False(scoring.UpdateScore);
		Assert.True(Shows("Label 630,5 200x200 \"1\""));
	}

	[Fact]
	public void Job11_HurdleOrExtraObstacleEndsTheRound()
	{
		foreach (string tag in new[] { "Hurdle", "extraObstacle" }) {
			Host.Load(1);
			Run("pass", "hit " + tag);
			// Carriage returns are removed so the two printed lines match on any line ending.
			Assert.Contains(tag + " sound plays\nBird sound stops", log.ToString().Replace("\r", ""));
			Assert.True(Host.bird.rigidbody2D.isKinematic);
			Assert.Equal(-9.8f, Host.bird.GetComponent<birdmotion>().gravity.y);
			Assert.Equal(1, PlayerPrefs.GetInt("Highscore"));
			Host.bird.transform.position = new Vector3(5, 5, 0);
			Run("wait 0.02");
			Assert.Equal(0, Host.bird.transform.position.x);
		}
	}

	[Fact]
	public void OtherTagIsIgnoredAndHighscoreKeptWhenNotBeaten()
	{
		PlayerPrefs.SetInt("Highscore", 5);
		Host.Load(1);
		Run("pass", "hit Wall");
		Assert.False(Host.bird.rigidbody2D.isKinematic);
		// Load names each texture after its field, so no " tex" line means the end screen is not
		// drawn.
		Assert.DoesNotContain(Host.Screen(), line => line.Contains(" tex"));
		Run("hit Hurdle");
		Assert.Equal(5, PlayerPrefs.GetInt("Highscore"));
		Assert.True(Shows("TextField 640,200 300x144 \"5\""));
	}

	[Fact]
	public void Job12_EndScreenReplaysOrGoesToTheMenu()
	{
		Host.Load(5);
		Run("pass", "hit Hurdle");
		Assert.True(Shows("DrawTexture 0,0 1280x720 tex"));
		Assert.True(Shows("TextField 640,200 300x144 \"1\""));
		Assert.True(Shows("TextField 640,400 300x144 \"1\""));
		Run("click 113 520");
		Assert.Equal(5, Application.loadedLevel);
		Assert.Equal(0, scoring.score);
		Run("hit Hurdle", "click 853 520");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void Job13_SpawnerLogsEveryFifthOfASecond()
	{
		Host.Load(1);
		Run("wait 1");
		// A wait of 1 second runs about 50 frames; four or more pairs are expected, and any value
		// outside 0 to 3 fails the second check.
		Assert.True(Regex.Matches(log.ToString(), "chose 0\r?\ninchose [0-3]\r?\n").Count >= 4);
		Assert.DoesNotMatch("inchose [^0-3]", log.ToString());
	}
}
