/*
 * Drives the level-select screen. It unlocks buttons from the saved HighestLevel. For each level
 * button it saves SelectLevel and, when that level is unlocked, moves on to vehicle selection.
 * level_handelling later reads SelectLevel to build the level.
 */
using UnityEngine;
using UnityEngine.UI;

public class level_selection : MonoBehaviour {

	public GameObject loading, vehicle_sel, level_sel, enviroment;
	public GameObject[] button;

	int highestLevel;

	// Use this for initialization
	void Start () {
		setBtn ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Example: HighestLevel 3 leaves buttons 0 to 2 usable and disables 3 to 8. A missing key
	/// reads as 0, which disables all nine.
	/// </summary>
	public void setBtn() {
		for (int a = 0; a < 9; a++) {
			button [a].GetComponent<Button> ().interactable = true;
		}

		highestLevel = PlayerPrefs.GetInt ("HighestLevel");

		for (int c = highestLevel; c < 9; c++) {
			button [c].GetComponent<Button> ().interactable = false;
		}
	}

	/// <summary>
	/// Level 1 has no unlock check.
	/// </summary>
	public void level1() {
		mainUI.clickSound ();
		PlayerPrefs.SetInt ("SelectLevel", 1);
		Debug.Log ("Level 1");
		common ();
	}

	public void level2() {
		mainUI.clickSound ();
		// SelectLevel is written before the unlock check, so a refused click still replaces the
		// stored choice.
		PlayerPrefs.SetInt ("SelectLevel", 2);

		Debug.Log ("Level 2");
		highestLevel = PlayerPrefs.GetInt ("HighestLevel");
		// Level n opens once HighestLevel is at least n - 1, and the later handlers follow the
		// same rule.
		if (highestLevel >= 1) {
			common ();
		}
	}

	public void level3() {
		mainUI.clickSound ();
		PlayerPrefs.SetInt ("SelectLevel", 3);

		highestLevel = PlayerPrefs.GetInt ("HighestLevel");
		if (highestLevel >= 2) {
			common ();
		}
	}

	public void level4() {
		mainUI.clickSound ();
		PlayerPrefs.SetInt ("SelectLevel", 4);
		highestLevel = PlayerPrefs.GetInt ("HighestLevel");
		if (highestLevel >= 3) {
			common ();
		}
	}

	public void level5() {
		mainUI.clickSound ();
		PlayerPrefs.SetInt ("SelectLevel", 5);
		highestLevel = PlayerPrefs.GetInt ("HighestLevel");
		if (highestLevel >= 4) {
			common ();
		}
	}

	public void level6() {
		mainUI.clickSound ();
		PlayerPrefs.SetInt ("SelectLevel", 6);
		highestLevel = PlayerPrefs.GetInt ("HighestLevel");
		if (highestLevel >= 5) {
			common ();
		}
	}

	public void level7() {
		mainUI.clickSound ();
		PlayerPrefs.SetInt ("SelectLevel", 7);
		highestLevel = PlayerPrefs.GetInt ("HighestLevel");
		if (highestLevel >= 6) {
			common ();
		}
	}

	public void level8() {
		mainUI.clickSound ();
		PlayerPrefs.SetInt ("SelectLevel", 8);
		highestLevel = PlayerPrefs.GetInt ("HighestLevel");
		if (highestLevel >= 7) {
			common ();
		}
	}

	public void level9() {
		mainUI.clickSound ();
		PlayerPrefs.SetInt ("SelectLevel", 9);
		highestLevel = PlayerPrefs.GetInt ("HighestLevel");
		if (highestLevel >= 8) {
			common ();
		}
	}

	public void level10() {
		mainUI.clickSound ();
		PlayerPrefs.SetInt ("SelectLevel", 10);
		highestLevel = PlayerPrefs.GetInt ("HighestLevel");
		if (highestLevel >= 9) {
			common ();
		}
	}

	void common() {
		// As in clickSound, the click plays only when Sound is 1.
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			GameObject.Find ("click").GetComponent<AudioSource>().Play	();
		}
		// Swaps panels within this scene rather than loading a new one.
		level_sel.SetActive (false);
		vehicle_sel.SetActive (true);
	}
	void loadNext() {
		Application.LoadLevel ("GamePlay");
	}
}
