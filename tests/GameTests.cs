using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test builds its scene with the example's own scene code and drives it with the example's
/// wait, tap and hit. The engine, and the game's statics that outlive a scene, start fresh each time.
/// </summary>
public class GameTests : IDisposable
{
	readonly StringWriter output = new StringWriter ();
	readonly TextWriter console = Console.Out;

	public GameTests ()
	{
		// Engine and the game's statics are shared by every test, so they are reset here, and
		// tests run one at a time for the same reason.
		Engine.Reset ();
		mainUI.isNotShowAdd = mainUI.is_music = false;
		level_handelling.benchRef = level_handelling.trashRef = level_handelling.lampRef = 0;
		// Printed output is captured to assert on messages, and Dispose restores it.
		Console.SetOut (output);
	}

	public void Dispose () => Console.SetOut (console);

	static void Open (int scene, params (string key, int value)[] prefs)
	{
		// Prefs are set before the scene loads, so its scripts read them when they start.
		foreach (var (key, value) in prefs)
			PlayerPrefs.SetInt (key, value);
		Scenes.Open (scene);
	}

	static void Do (params string[] commands)
	{
		foreach (var command in commands)
			Commands.Run (command);
	}

	/// <summary>
	/// First throws when no object has the name, which fails the test.
	/// </summary>
	static GameObject Get (string name) => Engine.Objects.First (o => o.name == name);

	static bool Shown (string name) => Get (name).activeSelf;

	static string Text (string name) => Get (name).GetComponent<Text> ().text;

	string Printed => output.ToString ();

	[Fact]
	public void SplashLoadsTheMenuAfterThreeSeconds ()
	{
		Open (0);
		// 145 frames, then 5 more: the menu loads at exactly 150 frames, three seconds.
		Do ("wait 2.9");
		Assert.Equal (0, Engine.ActiveScene);
		Do ("wait 0.1");
		Assert.Equal (1, Engine.ActiveScene);
	}

	[Fact]
	public void MenuShowsLoadingThenTheInterstitialThenTheMenu ()
	{
		Open (1);
		// The interstitial comes at one second and the main menu at six.
		Do ("wait 0.9");
		Assert.True (Shown ("Loading"));
		Assert.DoesNotContain ("AdMob interstitial shown", Printed);
		Do ("wait 0.1");
		Assert.Contains ("AdMob interstitial shown", Printed);
		Do ("wait 4.9");
		Assert.False (Shown ("Main Menu"));
		Do ("wait 0.1");
		Assert.True (Shown ("Main Menu"));
		Assert.False (Shown ("Loading"));
	}

	[Fact]
	public void SoundButtonMutesThenUnmutesTheMusic ()
	{
		Open (1);
		var music = Get ("bg_music").GetComponent<AudioSource> ();
		// One frame lets the scene's scripts start before the first tap.
		Do ("wait 0.02", "tap mainUI sound_on");
		Assert.Equal (0, music.volume);
		Assert.Equal (0, PlayerPrefs.GetInt ("Sound"));
		Assert.True (Shown ("Sound Off"));
		Do ("tap mainUI sound_on");
		Assert.Equal (1, music.volume);
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
		Assert.True (Shown ("Sound On"));
		// A third tap mutes again, and reopening the menu must restore that from the saved Sound
		// pref.
		Do ("tap mainUI sound_on");
		Open (1);
		Do ("wait 0.02");
		Assert.Equal (0, Get ("bg_music").GetComponent<AudioSource> ().volume);
		Assert.True (Shown ("Sound Off"));
	}

	[Fact]
	public void MenuButtonsOpenPanelsLinksShareAndQuit ()
	{
		Open (1);
		Do ("wait 6", "tap mainUI Play");
		Assert.True (Shown ("Level Selection"));
		Assert.False (Shown ("Main Menu"));
		Do ("tap mainUI backFromLevlSel");
		Assert.True (Shown ("Main Menu"));
		Assert.False (Shown ("Level Selection"));
		Do ("tap mainUI quit");
		Assert.True (Shown ("Quit Panel"));
		Do ("tap mainUI no");
		Assert.False (Shown ("Quit Panel"));
		Do ("tap mainUI rate_us", "tap mainUI more_games", "tap mainUI share");
		Assert.Contains ("Open URL: https://play.google.com/store/apps/details?id=", Printed);
		Assert.Contains ("Open URL: https://play.google.com/store/search?q=", Printed);
		Assert.Contains ("Share ACTION_SEND text/plain via \"Share Via\": Download and The most thrilling", Printed);
		Assert.False (Engine.HasQuit);
		Do ("tap mainUI yes");
		Assert.True (Engine.HasQuit);
	}

	[Fact]
	public void LevelsOpenUpToTheHighestLevelReached ()
	{
		Open (1, ("HighestLevel", 2));
		Do ("wait 0.02");
		var open = Enumerable.Range (2, 9).Select (i => Get ("Level " + i).GetComponent<Button> ().interactable);
		// These are the buttons for Levels 2 to 10. HighestLevel 2 opens only the first two, so
		// level4 does nothing.
		Assert.Equal (new[] { true, true, false, false, false, false, false, false, false }, open);
		Do ("tap level_selection level4");
		Assert.False (Shown ("Vehicle Selection"));
		Do ("tap level_selection level3");
		Assert.True (Shown ("Vehicle Selection"));
		Assert.Equal (3, PlayerPrefs.GetInt ("SelectLevel"));
	}

	[Fact]
	public void NewPlayerPicksLevelOneAndTheFirstVehicle ()
	{
		Open (1);
		Do ("wait 6", "tap mainUI Play", "tap level_selection level1");
		Assert.True (Shown ("Vehicle Selection"));
		Do ("tap vehicle_selection VehicleSelSelect", "wait 0.1");
		Assert.Contains ("Unity Ads shown: video", Printed);
		// A final frame after the second is needed before GamePlay is active.
		Do ("wait 1", "wait 0.02");
		Assert.Equal (2, Engine.ActiveScene);
		Assert.True (Shown ("Level 1"));
	}

	[Fact]
	public void BrowsingShowsThePriceAndUnlockBuysWithEnoughCoins ()
	{
		// 3500 coins buy Vehicle 3 for 3000, leaving 500, which is too few for Vehicle 4.
		Open (1, ("TotalCoins", 3500));
		Do ("wait 0.02", "tap vehicle_selection press_left");
		Assert.True (Shown ("Vehicle 2"));
		Assert.False (Shown ("Vehicle 1"));
		Assert.True (Shown ("Unlock"));
		Assert.Equal ("1000", Text ("coin_value"));
		Do ("tap vehicle_selection press_left", "tap vehicle_selection unlock");
		Assert.Equal (500, PlayerPrefs.GetInt ("TotalCoins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("VehicleSel3"));
		Assert.Equal ("500", Text ("Coin_text"));
		Assert.False (Shown ("Unlock"));
		Do ("tap vehicle_selection press_left", "tap vehicle_selection unlock");
		Assert.True (Shown ("Coin Bar"));
		Assert.Equal (500, PlayerPrefs.GetInt ("TotalCoins"));
		Do ("wait 2");
		Assert.False (Shown ("Coin Bar"));
	}

	[Fact]
	public void SelectingALockedVehicleShowsTheCoinBarAndAnOwnedOnePlays ()
	{
		// Vehicle 3 is owned by pref. One press left lands on the locked Vehicle 2, and two land
		// on Vehicle 3.
		Open (1, ("VehicleSel3", 1));
		Do ("wait 0.02", "tap vehicle_selection press_left", "tap vehicle_selection VehicleSelSelect");
		Assert.True (Shown ("Coin Bar"));
		Do ("wait 3");
		Assert.False (Shown ("Coin Bar"));
		Assert.Equal (1, Engine.ActiveScene);
		Do ("tap vehicle_selection press_left", "tap vehicle_selection VehicleSelSelect", "wait 1.1");
		Assert.Equal (2, Engine.ActiveScene);
		Open (1);
		Do ("wait 0.02", "tap vehicle_selection VehicleSelSelect", "wait 1.1", "wait 0.02");
		Assert.Equal ("Vehicle 1", Get ("Vehicle").GetComponent<SkinnedMeshRenderer> ().materials [0].name);
	}

	[Fact]
	public void RewardedVideoHidesTheRewardedObject ()
	{
		Open (1);
		Do ("wait 0.02", "tap AdManager ShowAd");
		Assert.Contains ("Unity Ads shown: rewardedVideo", Printed);
		Assert.False (Shown ("Rewarded Video"));
	}

	[Fact]
	public void LevelSetsItsRootVehicleTargetsTimerAndHud ()
	{
		Open (2, ("SelectLevel", 5));
		Do ("wait 0.02");
		Assert.Equal (new[] { "Level 5" }, Enumerable.Range (1, 10).Select (i => "Level " + i).Where (Shown));
		Assert.Equal (Get ("Start 5").transform.position, Get ("Vehicle").transform.position);
		Assert.Equal (Get ("Start 5").transform.rotation, Get ("Vehicle").transform.rotation);
		Assert.Equal ("01 : 59", Text ("Time"));
		Assert.Equal (new[] { "Hen   : 15", "Bench : 5", "Trash : 3", "Lamp  : 0", "Coin  : 15" },
			new[] { "Hen", "Bench", "Trash", "Lamp", "Coin" }.Select (kind => Text (kind + " Text")));

		// A second GamePlay scene in one test needs a fresh engine. SelectLevel 11 has no level
		// root and a shorter clock.
		Engine.Reset ();
		Open (2, ("SelectLevel", 11));
		Do ("wait 0.02");
		Assert.DoesNotContain (Enumerable.Range (1, 10), i => Shown ("Level " + i));
		Assert.Equal ("00 : 59", Text ("Time"));
	}

	[Fact]
	public void CountdownShowsSavesPausesAndRunsOutToAFailedLevel ()
	{
		Open (2, ("SelectLevel", 1));
		Do ("wait 1.5");
		// The 88 seconds left are saved as TotalTime. The five paused seconds below do not count.
		Assert.Equal ("01 : 28", Text ("Time"));
		Assert.Equal (88, PlayerPrefs.GetInt ("TotalTime"));
		Do ("tap PlayUI OnPause", "wait 5");
		Assert.True (Shown ("Pause Menu"));
		Assert.Equal ("01 : 28", Text ("Time"));
		Do ("tap PlayUI OnResume", "wait 1");
		Assert.Equal ("01 : 27", Text ("Time"));
		// After 89.9 running seconds the game is still in GamePlay. A further 0.2 s and a frame
		// bring the failed LevelEnd.
		Do ("wait 87.4");
		Assert.Equal (2, Engine.ActiveScene);
		Do ("wait 0.2", "wait 0.02");
		Assert.Equal (3, Engine.ActiveScene);
		Assert.True (Shown ("Level Failed"));
	}

	[Fact]
	public void InstructionsTypeTheGoalThenOkEnablesTouch ()
	{
		Open (2, ("SelectLevel", 1));
		var touch = Get ("EasyTouchCanvas").GetComponent<Canvas> ();
		Do ("wait 1");
		// After one second only the first 15 characters are typed and OK is still hidden.
		Assert.Equal ("Hit 6 Chickens ", Text ("instruction_text").Substring (0, 15));
		Assert.False (Shown ("OK"));
		Assert.False (touch.enabled);
		Do ("wait 1");
		Assert.Equal ("Hit 6 Chickens \n Collect 3 Coins", Text ("instruction_text"));
		Assert.True (Shown ("OK"));
		Do ("tap InstructionPanel okbtneasytouch");
		Assert.False (Shown ("Instruction Panel"));
		Assert.True (touch.enabled);
	}

	[Fact]
	public void HitsCountTheAskedKindsAndTheLastTargetWins ()
	{
		Open (2, ("SelectLevel", 1));
		Do ("wait 0.02", "hit Hen", "hit Bench");
		// Level 1 asks for 6 hens and 3 coins. A hen counts down to 5, and a bench, which isn't
		// asked for, counts nothing.
		Assert.Equal ("Hen   : 5", Text ("Hen Text"));
		Assert.Equal (0, Player.bench_hits);
		Do ("hit Hen", "hit Hen", "hit Hen", "hit Hen", "hit Hen", "hit Coins", "hit Coins");
		Assert.Equal ("Coin   : 1", Text ("Coin Text"));
		Assert.False (Shown ("Mission Complete"));
		Do ("hit Coins");
		Assert.True (Shown ("Mission Complete"));
		var clock = Text ("Time");
		// The finished clock stops, and LevelEnd comes two seconds after the last hit.
		Do ("wait 1.9");
		Assert.Equal (clock, Text ("Time"));
		Assert.Equal (2, Engine.ActiveScene);
		Do ("wait 0.1", "wait 0.02");
		Assert.True (Shown ("Level Complete"));
		Assert.Equal (1, PlayerPrefs.GetInt ("HighestLevel"));
		Assert.Equal (PlayerPrefs.GetInt ("TotalTime") * 10, PlayerPrefs.GetInt ("TotalCoins"));
	}

	[Fact]
	public void PlayUiSetsTheChosenMaterialAndReloadsOrGoesHome ()
	{
		Open (2, ("VehicleSelection", 3));
		Do ("wait 0.02");
		// VehicleSelection 3 picks the fourth material, Vehicle 4.
		Assert.Equal ("Vehicle 4", Get ("Vehicle").GetComponent<SkinnedMeshRenderer> ().materials [0].name);
		Do ("tap PlayUI Reload");
		// Reload loads scene 2 a second time, so its load message is printed twice.
		Assert.Equal (2, Printed.Split ('\n').Count (line => line.StartsWith ("Scene 2 loaded")));
		Do ("tap PlayUI Home");
		Assert.Equal (1, Engine.ActiveScene);
	}

	[Fact]
	public void ChickenRunsAndStops ()
	{
		Open (2);
		var animator = Get ("Chicken").GetComponent<Animator> ();
		Do ("wait 0.02", "tap Chicken_controller is_run");
		Assert.True (animator.GetBool ("is_run"));
		Do ("tap Chicken_controller is_run_false");
		Assert.False (animator.GetBool ("is_run"));
	}

	[Fact]
	public void CompletedLevelPaysTenCoinsASecondAndNeverLowersTheHighestLevel ()
	{
		// The constructor leaves isComplete alone, so it is set before opening.
		level_handelling.isComplete = true;
		// 12 s pay 120, for 220 in all. HighestLevel 5 stays, being above SelectLevel 3.
		Open (3, ("TotalTime", 12), ("TotalCoins", 100), ("SelectLevel", 3), ("HighestLevel", 5));
		Do ("wait 0.02");
		Assert.True (Shown ("Level Complete"));
		Assert.Equal ("120", Text ("coinsWinText"));
		Assert.Equal ("220", Text ("totalText"));
		Assert.Equal (220, PlayerPrefs.GetInt ("TotalCoins"));
		Assert.Equal (5, PlayerPrefs.GetInt ("HighestLevel"));
	}

	[Fact]
	public void FailedLevelShowsTheCoinsAndRestartPlaysTheLevelAgain ()
	{
		level_handelling.isComplete = false;
		Open (3, ("TotalCoins", 700));
		Do ("wait 0.02");
		Assert.False (Shown ("Level Complete"));
		Assert.Equal ("700", Text ("Coin_text"));
		Do ("tap LevelEnd Restart", "wait 2");
		Assert.Equal (2, Engine.ActiveScene);
	}

	[Fact]
	public void NextOpensLevelSelectionAtOnceAndMenuOpensTheMenu ()
	{
		Open (3);
		// next lands on Level Selection with Loading hidden, while menu, below, shows Loading.
		Do ("wait 0.02", "tap LevelEnd next", "wait 1", "wait 0.02");
		Assert.Equal (1, Engine.ActiveScene);
		Assert.True (Shown ("Level Selection"));
		Assert.False (Shown ("Loading"));

		Engine.Reset ();
		Open (3);
		Do ("wait 0.02", "tap LevelEnd menu", "wait 1", "wait 0.02");
		Assert.Equal (1, Engine.ActiveScene);
		Assert.True (Shown ("Loading"));
	}
}
