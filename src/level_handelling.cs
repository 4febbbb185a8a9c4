/*
 * Sets up the level chosen in the menu and runs its countdown. Start reads SelectLevel from
 * PlayerPrefs, shows only the matching level object and places the vehicle at that level's spawn
 * point. It also publishes the per-type hit targets and Ref values in static fields that Player
 * reads on each collision. Update counts time down while Player.timeStop is true, shows it as mm :
 * ss, saves it as TotalTime, and loads scene 3 once it drops below zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class level_handelling : MonoBehaviour {

	public static bool isComplete;

	public GameObject[] level;
	public GameObject vehicle;
	public GameObject[] vehicle_pos;

	/// <summary>
	/// Hit targets per object type. Player subtracts its hit counts from these for the labels and
	/// compares against them to detect a win.
	/// </summary>
	public static int henHits1, benchHits1, lampHits1, trashHits1, coinHits1;
	public static float time;
	/// <summary>
	/// Player counts a tag only when its Ref holds the value assigned here: hen 1, bench 2, trash
	/// 3, lamp 4, coin 5.
	/// </summary>
	public static int levelRef, henRef, lampRef, trashRef, benchRef, coinRef, hit = 0;

	public GameObject hen_text, bench_text, trash_text, lamp_text, coin_text;

	int min, sec, i_level;

	// Use this for initialization
	void Start () {


			// Targets are reset first, so types the chosen level does not set show 0 in the labels
			// written at the end of Start.
			henHits1 = 0;
			benchHits1 = 0;
			trashHits1 = 0;
			lampHits1 = 0;
			coinHits1 = 0;
			hit = 4;
			isComplete = false;
			time = 60;


		// GetInt returns 0 for a missing key, so the Bg music stays silent until Sound has been
		// saved as nonzero.
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			GameObject.Find ("Bg").GetComponent<AudioSource> ().volume = 0;
		} else {
			GameObject.Find ("Bg").GetComponent<AudioSource> ().volume = 1;
		}

		// All level objects are hidden first, and the branch below re-enables only the chosen one,
		// at index i_level - 1.
		for (int a = 0; a < level.Length; a++) {
			level [a].SetActive (false);
		}

		// A value outside 1 to 10 matches no branch, which leaves every level hidden and every
		// target at 0.
		i_level = PlayerPrefs.GetInt ("SelectLevel");
		Time.timeScale = 1;
		print ("Level : " + i_level);


		if (i_level == 1) {
			level[i_level - 1].SetActive (true);
			time = 90f;
			levelRef = 1;
			henRef = 1;
			coinRef = 5;
			henHits1 = 6;
			coinHits1 = 3;
			vehicle.transform.position = vehicle_pos [0].transform.position;
			vehicle.transform.rotation = vehicle_pos [0].transform.rotation;
		} else if (i_level == 2) {
			level[i_level - 1].SetActive (true);
			time = 45f;
			levelRef = 2;
			henRef = 1;
			benchRef = 2;
			coinRef = 5;
			henHits1 = 12;
			benchHits1 = 2;
			coinHits1 = 5;
			vehicle.transform.position = vehicle_pos [1].transform.position;
			vehicle.transform.rotation = vehicle_pos [1].transform.rotation;
		} else if (i_level == 3) {
			level[i_level - 1].SetActive (true);
			time = 80f;
			levelRef = 3;
			henRef = 1;
			benchRef = 2;
			coinRef = 5;
			henHits1 = 16;
			benchHits1 = 4;
			coinHits1 = 7;
			vehicle.transform.position = vehicle_pos [2].transform.position;
			vehicle.transform.rotation = vehicle_pos [2].transform.rotation;
		} else if (i_level == 4) {
			level[i_level - 1].SetActive (true);
			time = 120f;
			levelRef = 4;
			henRef = 1;
			benchRef = 2;
			coinRef = 5;
			henHits1 = 20;
			benchHits1 = 6;
			coinHits1 = 10;
			vehicle.transform.position = vehicle_pos [3].transform.position;
			vehicle.transform.rotation = vehicle_pos [3].transform.rotation;
		} else if (i_level == 5) {
			level[i_level - 1].SetActive (true);
			time = 120f;
			levelRef = 5;
			henRef = 1;
			benchRef = 2;
			trashRef = 3;
			coinRef = 5;
			henHits1 = 15;
			benchHits1 = 5;
			trashHits1 = 3;
			coinHits1 = 15;
			vehicle.transform.position = vehicle_pos [4].transform.position;
			vehicle.transform.rotation = vehicle_pos [4].transform.rotation;
		} else if (i_level == 6) {
			level[i_level - 1].SetActive (true);
			time = 120f;
			levelRef = 5;
			henRef = 1;
			benchRef = 2;
			trashRef = 3;
			coinRef = 5;
			henHits1 = 16;
			benchHits1 = 6;
			trashHits1 = 6;
			coinHits1 = 18;
			vehicle.transform.position = vehicle_pos [5].transform.position;
			vehicle.transform.rotation = vehicle_pos [5].transform.rotation;
		} else if (i_level == 7) {
			level[i_level - 1].SetActive (true);
			time = 150f;
			levelRef = 7;
			henRef = 1;
			benchRef = 2;
			trashRef = 3;
			coinRef = 5;
			henHits1 = 20;
			benchHits1 = 8;
			trashHits1 = 8;
			coinHits1 = 20;
			vehicle.transform.position = vehicle_pos [6].transform.position;
			vehicle.transform.rotation = vehicle_pos [6].transform.rotation;
		} else if (i_level == 8) { 
			level[i_level - 1].SetActive (true);
			time = 150f;
			levelRef = 8;
			henRef = 1;
			benchRef = 2;
			trashRef = 3;
			lampRef = 4;
			coinRef = 5;
			henHits1 = 22;
			benchHits1 = 4;
			trashHits1 = 4;
			lampHits1 = 4;
			coinHits1 = 25;
			vehicle.transform.position = vehicle_pos [7].transform.position;
			vehicle.transform.rotation = vehicle_pos [7].transform.rotation;
		} else if (i_level == 9) {
			level[i_level - 1].SetActive (true);
			time = 150f;
			levelRef = 9;
			henRef = 1;
			benchRef = 2;
			trashRef = 3;
			lampRef = 4;
			coinRef = 5;
			henHits1 = 24;
			benchHits1 = 8;
			trashHits1 = 6;
			lampHits1 = 4;
			coinHits1 = 28;
			vehicle.transform.position = vehicle_pos [8].transform.position;
			vehicle.transform.rotation = vehicle_pos [8].transform.rotation;
		} else if (i_level == 10) {
			level[i_level - 1].SetActive (true);
			time = 180f;
			levelRef = 10;
			henRef = 1;
			benchRef = 2;
			trashRef = 3;
			lampRef = 4;
			coinRef = 5;
			henHits1 = 30;
			benchHits1 = 10;
			trashHits1 = 10;
			lampHits1 = 10;
			coinHits1 = 30;
			vehicle.transform.position = vehicle_pos [9].transform.position;
			vehicle.transform.rotation = vehicle_pos [9].transform.rotation;
		} 

		hen_text.GetComponent<Text> ().text = "Hen   : " + henHits1.ToString ();
		bench_text.GetComponent<Text> ().text = "Bench : " + benchHits1.ToString ();
		trash_text.GetComponent<Text> ().text = "Trash : " + trashHits1.ToString ();
		lamp_text.GetComponent<Text> ().text = "Lamp  : " + lampHits1.ToString ();
		coin_text.GetComponent<Text> ().text = "Coin  : " + coinHits1.ToString ();
	}
	
	// Update is called once per frame
	void Update () {
		// Example: time 89.6 casts to 89, giving 01 : 29. The cast binds before / and %, so both
		// use integer arithmetic.
		if (time >= 0) {
			// After Player stops the clock, the display is still rebuilt each frame from the
			// frozen time.
			if (Player.timeStop) {
				time -= Time.deltaTime;
				min = (int)time / 60;
				sec = (int)time % 60;
				
			} else {
				min = (int)time/ 60;
				sec = (int)time % 60;
			}
			
			GameObject.Find ("Time").GetComponent<Text> ().text = min.ToString ("00") + " : " + sec.ToString ("00");
			// Saved every frame, so the stored value is the remaining whole seconds when the scene
			// changes.
			PlayerPrefs.SetInt("TotalTime", (int)time);
		} else {
			// Reached only when the countdown passes zero, that is, when time ran out before a win
			// froze it.
			Application.LoadLevel (3);
		}
	
	}

	void loadNext() {

		Application.LoadLevel (3);
	}



}
