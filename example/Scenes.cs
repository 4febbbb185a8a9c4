// The build's four scenes, made in code in place of Unity's scene files: only the objects that the
// scripts find by name or take in their public fields, with no art.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Hands the scenes to the engine, loads one and ends the frame, so it stands ready to run.
	/// </summary>
	public static void Open (int index)
	{
		// This order fixes the build indices the tests use: 0 Splash, 1 Menu, 2 GamePlay, 3
		// LevelEnd.
		Engine.Scenes = new (string, Action)[] {
			("Splash", SplashScene), ("Menu", MenuScene), ("GamePlay", GamePlayScene), ("LevelEnd", LevelEndScene)
		};
		SceneManager.LoadScene (index);
		Engine.EndFrame ();
	}

	static GameObject Obj (string name, bool active = true)
	{
		var o = new GameObject (name);
		o.SetActive (active);
		return o;
	}

	static GameObject With<T> (string name) where T : Component, new()
	{
		var o = new GameObject (name);
		o.AddComponent<T> ();
		return o;
	}

	static T Script<T> () where T : MonoBehaviour, new() => new GameObject (typeof (T).Name).AddComponent<T> ();

	/// <summary>
	/// Names count up from first: ("Level", 2, 9) makes "Level 2" to "Level 10", each built with
	/// its number.
	/// </summary>
	static GameObject[] Numbered (string name, int first, int count, Func<string, int, GameObject> make) =>
		Enumerable.Range (first, count).Select (i => make (name + " " + i, i)).ToArray ();

	static void SplashScene () => Script<SplashScript> ();

	static void MenuScene ()
	{
		With<AudioSource> ("bg_music");
		With<AudioSource> ("click");
		With<Text> ("Coin_text");
		With<Text> ("coin_value");
		With<Canvas> ("Canvas");
		With<Canvas> ("Chicken Selection");
		// Loading and Level Selection are single objects handed to several scripts, so a change
		// made by one is seen by all. Vehicle Selection starts hidden.
		GameObject loading = Obj ("Loading"), levels = Obj ("Level Selection"), vehicles = Obj ("Vehicle Selection", false);

		var menu = Script<mainUI> ();
		menu.mainMenu = Obj ("Main Menu");
		menu.levelSelection = levels;
		menu.loading = loading;
		menu.quitPannel = Obj ("Quit Panel");
		menu.soundOn = Obj ("Sound On");
		menu.soundOff = Obj ("Sound Off");

		var levelSelection = Script<level_selection> ();
		levelSelection.loading = loading;
		levelSelection.level_sel = levels;
		levelSelection.vehicle_sel = vehicles;
		levelSelection.enviroment = Obj ("Environment");
		levelSelection.button = Numbered ("Level", 2, 9, (name, i) => With<Button> (name));

		var vehicleSelection = Script<vehicle_selection> ();
		vehicleSelection.veh_Sel = vehicles;
		vehicleSelection.lev_Sel = levels;
		vehicleSelection.loading = loading;
		// Only Vehicle 1 starts shown.
		vehicleSelection.vehicle = Numbered ("Vehicle", 1, 5, (name, i) => Obj (name, i == 1));
		vehicleSelection.left = With<Button> ("Left");
		vehicleSelection.right = With<Button> ("Right");
		vehicleSelection.Unlock = Obj ("Unlock");
		vehicleSelection.videoPannel = Obj ("Video Panel", false);
		vehicleSelection.coin_bar = Obj ("Coin Bar");

		var ads = Script<AdManager> ();
		ads.panel = Obj ("Ad Panel");
		ads.rewarded = Obj ("Rewarded Video");
		ads.unlock = Obj ("Ad Unlock");
	}

	static void GamePlayScene ()
	{
		With<AudioSource> ("Bg");
		With<Text> ("Time");
		GameObject hen = With<Text> ("Hen Text"), bench = With<Text> ("Bench Text"), trash = With<Text> ("Trash Text"),
			lamp = With<Text> ("Lamp Text"), coin = With<Text> ("Coin Text");
		// The instruction panel is shared by PlayUI and InstructionPanel.
		GameObject panel = Obj ("Instruction Panel"), vehicle = With<SkinnedMeshRenderer> ("Vehicle");

		var level = Script<level_handelling> ();
		level.level = Numbered ("Level", 1, 10, (name, i) => Obj (name));
		level.vehicle = vehicle;
		level.vehicle_pos = Numbered ("Start", 1, 10, (name, i) => {
			var start = Obj (name);
			// Each start gets a distinct pose, such as Start 5 at (50, 0, 25), so a test can tell
			// which one the vehicle took.
			start.transform.position = new Vector3 (10 * i, 0, 5 * i);
			start.transform.rotation = new Quaternion (0, 0.1f * i, 0, 1);
			return start;
		});
		(level.hen_text, level.bench_text, level.trash_text, level.lamp_text, level.coin_text) = (hen, bench, trash, lamp, coin);

		// Player sits on the Vehicle object itself, which is what "hit" finds and sends collisions
		// to.
		var player = vehicle.AddComponent<Player> ();
		(player.hen_text, player.bench_text, player.trash_text, player.lamp_text, player.coin_text) = (hen, bench, trash, lamp, coin);
		player.missionComplete = Obj ("Mission Complete");
		player.hen_sound = With<AudioSource> ("Hen Sound");
		player.bench_sound = With<AudioSource> ("Bench Sound");
		player.lamp_sound = With<AudioSource> ("Lamp Sound");
		player.coin_sound = With<AudioSource> ("Coin Sound");

		var play = Script<PlayUI> ();
		play.pauseMenu = Obj ("Pause Menu", false);
		play.inst_pannel = panel;
		play.vehicle = vehicle;
		// The material names let a test read which vehicle was chosen.
		play.veh_mat = Enumerable.Range (1, 5).Select (i => new Material { name = "Vehicle " + i }).ToArray ();

		var instructions = Script<InstructionPanel> ();
		instructions.instruction_text = With<Text> ("instruction_text").GetComponent<Text> ();
		instructions.ok_btn = Obj ("OK");
		instructions.inst_panel = panel;
		instructions.EasyTouchCanvas = With<Canvas> ("EasyTouchCanvas");

		var chicken = Obj ("Chicken");
		chicken.AddComponent<Chicken_controller> ().chicken_anim = chicken.AddComponent<Animator> ();
	}

	static void LevelEndScene ()
	{
		With<AudioSource> ("Bg");
		With<AudioSource> ("click");
		With<Text> ("coinsWinText");
		With<Text> ("totalText");
		With<Text> ("Coin_text");
		var end = Script<LevelEnd> ();
		end.levelComplete = Obj ("Level Complete");
		end.levelFail = Obj ("Level Failed");
		end.levelLoad = Obj ("Level Loading");
	}
}
