/*
 * Drives Program.Run with the same typed commands the example reads, then checks the scenes'
 * objects, texts and PlayerPrefs. Level stores an unlock value, restarts at the main menu and
 * clicks a level button, so each test begins from a freshly built scene, while Engine's clock and
 * any PlayerPrefs key a test does not set carry over from earlier tests. Play captures console
 * output while the commands run and returns it, so tests can assert on ad and log messages. Waits
 * advance in 0.1 s frames, so the timing checks come in pairs: one frame before an effect and the
 * frame that brings it.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

// Each test plays through the example's commands on its scenes. The engine stand-in is static,
// so the tests stay in this one class, which xunit runs one test at a time.
public class GameTests
{
	/// <summary>
	/// Looks through every object, active or not, unlike GameObject.Find, and throws if the name is
	/// absent.
	/// </summary>
	static GameObject Obj(string name) { return Engine.Objects.First(o => o.name == name); }
	static bool On(string name) { return Obj(name).activeSelf; }
	static string Text(string name) { return Obj(name).GetComponent<Text>().text; }
	static T Get<T>(string name) { return Obj(name).GetComponent<T>(); }

	// Runs the lines and returns what they logged.
	static string Play(params string[] lines)
	{
		var log = new StringWriter();
		var console = Console.Out;
		Console.SetOut(log);
		foreach (var line in lines) Program.Run(line);
		Console.SetOut(console);
		return log.ToString();
	}

	// Starts the game with the saved unlock value and picks the level in the level select.
	static void Level(int level, int unlock = 0)
	{
		// With unlock 3, level 3 loads but level 4 leaves the menu showing the lock, as the first
		// test checks.
		PlayerPrefs.SetInt("unlock", unlock);
		Program.Start();
		Play("click " + level + " GetName");
	}

	[Fact]
	public void LevelSelectLoadsUnlockedLevelsAndLocksTheRest()
	{
		Level(1);
		Assert.Equal("FirstPerson", SceneManager.GetActiveScene().name);
		Assert.Equal(1, PlayerPrefs.GetInt("Levelno"));
		Level(3, 3);
		Assert.Equal(3, PlayerPrefs.GetInt("Levelno"));
		Level(4, 3);
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
		Assert.True(On("LevelLock"));
		Play("click 4 LevelLockOk");
		Assert.False(On("LevelLock"));
	}

	[Fact]
	public void LevelStartsWithItsTimeSeasonAndCheckpoint()
	{
		// music is 1 only while the level is built, then set back to 0 because PlayerPrefs outlive
		// the test; the Sound object is expected to be off.
		PlayerPrefs.SetInt("music", 1);
		Level(2, 2);
		PlayerPrefs.SetInt("music", 0);
		Assert.Equal("40", Text("TimeGa"));
		Assert.Equal("Level 2", Text("Level"));
		Assert.False(Get<AudioSource>("Sound").enabled);
		var season = Engine.Objects.Single(o => o.name.StartsWith("Season") && o.activeSelf).name;
		// Each sky may come only with the season listed beside it.
		Assert.Contains(RenderSettings.skybox.name + season, new[] { "Sky0Season2", "Sky1Season1", "Sky2Season2", "Sky3Season0", "Sky4Season1" });
		Assert.False(On("Win") || On("Lose") || On("Pause") || On("Loadingg"));
		var bike = Obj("rigid_bike").transform;
		// The load already ran one frame; two more leave the bike at x 0, and the third puts it at
		// CheckPoint2, (200, 0, 20), turned to 30°.
		Play("wait 0.2");
		Assert.Equal(0, bike.position.x);
		Play("wait 0.1");
		Assert.Equal(Obj("CheckPoint2").transform.position, bike.position);
		Assert.Equal(30, bike.eulerAngles.y);
	}

	[Fact]
	public void CountdownShowsTimeAndCoinsThenLoses()
	{
		Level(1);
		PlayerPrefs.SetInt("CoinsGame", 7);
		// 29 s leave 1 on the 30 s countdown, and the Lose panel comes on with the 30th second.
		Play("wait 29");
		Assert.Equal("1", Text("TimeGa"));
		Assert.Equal("7", Text("CoinsTxt"));
		Assert.False(On("Lose"));
		Play("wait 1");
		Assert.True(On("Lose"));
	}

	[Fact]
	public void PlayRunsTimeAndShowsTheScore()
	{
		Level(1);
		Play("click SceneOrganizer GamePauseCheck", "click SceneOrganizer Game", "wait 1");
		Assert.Equal("29", Text("TimeGa"));
		Assert.False(On("Loading") || On("Pause"));
		Assert.True(On("Score"));
	}

	[Fact]
	public void WinOpensTheNextLevel()
	{
		Level(1);
		// Win comes on at 4 s, not at 3.9; from level 1 the unlock rises to 2, and a later win
		// does not lower an unlock of 5.
		Play("click SceneOrganizer GameWinCheck", "wait 3.9");
		Assert.True(Get<AudioSource>("Win Sounds").isPlaying);
		Assert.False(Get<AudioSource>("Background Sounds").isPlaying);
		Assert.Equal("30", Text("TimeGa"));
		Assert.False(On("Win"));
		Play("wait 0.1");
		Assert.True(On("Win"));
		Assert.Equal(2, PlayerPrefs.GetInt("unlock"));
		Play("click SceneOrganizer MainMenuPannel", "click 2 GetName");
		Assert.Equal("Level 2", Text("Level"));
		PlayerPrefs.SetInt("unlock", 5);
		Play("click SceneOrganizer GameWinCheck");
		Assert.Equal(5, PlayerPrefs.GetInt("unlock"));
	}

	[Fact]
	public void PauseHaltsTheCountdownUntilResume()
	{
		Level(1);
		Play("click SceneOrganizer GamePauseCheck", "wait 2");
		Assert.True(On("Pause"));
		// While paused, two seconds pass with no change; after resuming, the same two bring 30
		// down to 28.
		Assert.Equal("30", Text("TimeGa"));
		Play("click SceneOrganizer ResumeGame", "wait 2");
		Assert.False(On("Pause"));
		Assert.Equal("28", Text("TimeGa"));
	}

	[Fact]
	public void NextRetryAndMainMenuShowAnAdAndLoad()
	{
		Level(1);
		Assert.Contains("Ad: rewarded video", Play("click SceneOrganizer NextButton"));
		Assert.Equal(2, PlayerPrefs.GetInt("Levelno"));
		Assert.Equal("Level 2", Text("Level"));
		Play("wait 1");
		Assert.Contains("Ad: video", Play("click SceneOrganizer RetryPannel"));
		Assert.Equal("40", Text("TimeGa"));
		Assert.Contains("Ad: video", Play("click SceneOrganizer MainMenuPannel"));
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
		// Next on the last level stays on level 6.
		Level(6, 6);
		Play("click SceneOrganizer NextButton");
		Assert.Equal("Level 6", Text("Level"));
	}

	[Fact]
	public void ParticleShowsForOneSecond()
	{
		Level(1);
		Play("click SceneOrganizer ShowParticle", "wait 0.9");
		Assert.True(On("Particle"));
		Play("wait 0.1");
		Assert.False(On("Particle"));
	}

	[Fact]
	public void PlayerCollectsACoinAndNothingElseDoes()
	{
		Level(1);
		PlayerPrefs.SetInt("Coins", 4);
		// A coin touched by another coin is not collected; the bike's touch plays the sound and
		// adds one to Coins, 4 to 5.
		Play("wait 1", "touch Coin2 Coin3");
		Assert.False(Get<AudioSource>("Coin Sounds").isPlaying);
		Play("touch Coin1 rigid_bike", "wait 0.5");
		Assert.True(Get<AudioSource>("Coin Sounds").isPlaying);
		Assert.True(On("FX_pickup_coin"));
		// Coin1 leaves Engine.Objects only at the end of a frame, which the wait supplies.
		Assert.DoesNotContain(Engine.Objects, o => o.name == "Coin1");
		Assert.True(On("Coin2"));
		Assert.Equal(5, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("CoinsGame"));
		Play("wait 0.1");
		Assert.False(On("FX_pickup_coin"));
	}

	[Fact]
	public void SteeringButtonsSetTheHubFlags()
	{
		Level(1);
		var hub = Get<controlHub>("rigid_bike");
		Play("hold Right", "wait 0.1");
		Assert.True(hub.ref_R_logic && !hub.ref_L_logic);
		Play("release Right", "hold Left", "wait 0.1");
		Assert.True(!hub.ref_R_logic && hub.ref_L_logic);
	}

	[Fact]
	public void FireButtonSendsItsMessageWhileHeld()
	{
		Level(1);
		Play("hold Fire", "wait 0.1");
		Assert.True(On("Particle"));
	}

	[Fact]
	public void GroundTriggerLogsWhatEnters()
	{
		Level(1);
		// Only the entrant's name is logged; Trim drops the line break.
		Assert.Equal("rigid_bike", Play("touch Earth rigid_bike").Trim());
	}

	[Fact]
	public void BlinkingSetShowsAgainEachSecond()
	{
		Level(1);
		for (int i = 0; i < 2; i++)
		{
			// Blink2 is turned off by hand each round and must be back within 1 s.
			Obj("Blink2").SetActive(false);
			Play("wait 0.9");
			Assert.False(On("Blink2"));
			Play("wait 0.1");
			Assert.True(On("Blink2"));
		}
	}

	[Fact]
	public void BikeAngleIsHeldInBounds()
	{
		Level(1);
		var bike = Obj("rigid_bike").transform;
		bike.eulerAngles = new Vector3(330, 0, 20);
		Play("wait 2.9");
		Assert.Equal(new Vector3(330, 0, 20), bike.eulerAngles);
		Play("wait 0.1");
		Assert.Equal(new Vector3(330, 0, 0), bike.eulerAngles);
		bike.eulerAngles = new Vector3(0, 0, 20);
		Play("click rigid_bike Disableme", "wait 1.1");
		Assert.Equal(20, bike.eulerAngles.z);
		Assert.True(Get<Rigidbody>("rigid_bike").isKinematic);
		// The stub stores −40 as 320; a frame later the test expects 325.
		bike.eulerAngles = new Vector3(-40, 0, 0);
		Play("wait 0.1");
		Assert.Equal(325, bike.eulerAngles.x);
	}
}
