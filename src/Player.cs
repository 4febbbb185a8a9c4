/*
 * Counts the vehicle's collisions with tagged scene objects and decides when the selected level is
 * won. A collision counts when its tag matches an object type the current level enables. Each
 * counted collision raises a static hit count, updates that type's remaining-count label from the
 * targets in level_handelling, plays a sound and retires the object. hits() then compares every
 * count the level requires against its target. On a win it shows the mission panel, clears
 * timeStop so level_handelling's clock freezes, sets level_handelling.isComplete and loads scene 3
 * two seconds later through LoadScene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour 
{
	/// <summary>
	/// These are static, so other scripts can read the totals. Static values outlive a scene
	/// reload, which is why Start zeroes them each time the scene starts.
	/// </summary>
	public static int hen_hits, Lamp_hits, trash_hits, bench_hits, coin_hits;
	/// <summary>
	/// Remaining hits per type, recomputed on each matching collision as the target minus the hits
	/// so far.
	/// </summary>
	public int hen_counter, Lamp_counter, trash_counter, bench_counter, coin_counter;
	public GameObject hitText, TimeText;
	/// <summary>
	/// True while the level clock should run. level_handelling.Update only decrements its time
	/// while this is true, and hits() sets it false on a win.
	/// </summary>
	public static bool timeStop;
	public GameObject missionComplete, hen_sound, lamp_sound, bench_sound, coin_sound;



	public static float time;
	int min, sec, a;

	public GameObject hen_text, bench_text, trash_text, lamp_text, coin_text;

	void Start () 
	{
		timeStop = true;
		missionComplete.SetActive (false);

		hen_hits = 0;
		Lamp_hits = 0;
		trash_hits = 0;
		bench_hits = 0;
		coin_hits = 0;
	}

	void Update () {
	}


	void OnCollisionEnter(Collision col) {
		// A hit counts only if the tag matches and the type's Ref field holds the value
		// level_handelling assigns to it (1 for hens). The other branches test 4, 3, 2 and 5 in
		// the same way.
		if (col.gameObject.tag == "Hen" && level_handelling.henRef == 1) {
			hen_hits++;
			// Example on level 1, where henHits1 = 6: the fourth hen gives 6 - 4 = 2. Past the
			// target the counter goes negative, and the label keeps its last value, 0.
			hen_counter = level_handelling.henHits1 - hen_hits;
			if (hen_counter >= 0) {
				hen_text.GetComponent<Text>().text = "Hen   : " + hen_counter.ToString();
			}
			hen_sound.GetComponent<AudioSource> ().Play ();
			// The object stays in the scene for two more seconds before Destroy removes it.
			// Retagging it stops it from matching again on later contacts.
			col.gameObject.tag = "Untagged";
			Destroy(col.gameObject, 2f);
		} else if (col.gameObject.tag == "Lamp" && level_handelling.lampRef == 4) {
			Lamp_hits++;
			Lamp_counter = level_handelling.lampHits1 - Lamp_hits;
			if (Lamp_counter >= 0) {
				lamp_text.GetComponent<Text>().text = "Lamp : " + Lamp_counter.ToString();
			}
			lamp_sound.GetComponent<AudioSource> ().Play ();
			col.gameObject.tag = "Untagged";
			Destroy(col.gameObject, 2f);
		} else if (col.gameObject.tag == "Dust Bin" && level_handelling.trashRef == 3) {
			trash_hits++;
			trash_counter = level_handelling.trashHits1 - trash_hits;
			if (trash_counter >= 0) {
				trash_text.GetComponent<Text>().text = "Trash : " + trash_counter.ToString();
			}
			lamp_sound.GetComponent<AudioSource> ().Play ();
			col.gameObject.tag = "Untagged";
			Destroy(col.gameObject, 2f);
		} else if (col.gameObject.tag == "Bench" && level_handelling.benchRef == 2) {
			bench_hits++;
			bench_counter = level_handelling.benchHits1 - bench_hits;
			if (bench_counter >= 0) {
				bench_text.GetComponent<Text>().text = "Bench  : " + bench_counter.ToString();
			}
			bench_sound.GetComponent<AudioSource> ().Play ();
			col.gameObject.tag = "Untagged";
			Destroy(col.gameObject, 2f);
		} else if (col.gameObject.tag == "Coins" && level_handelling.coinRef == 5) {
			coin_hits++;
			coin_counter = level_handelling.coinHits1 - coin_hits;
			if (coin_counter >= 0) {
				coin_text.GetComponent<Text>().text = "Coin   : " + coin_counter.ToString();
			}
			coin_sound.GetComponent<AudioSource> ().Play ();
			col.gameObject.tag = "Untagged";
			// Coins are removed at once rather than after a delay.
			Destroy(col.gameObject);
		}

		// Runs after every collision, including ones that matched no branch, so the win test is
		// repeated on each contact.
		hits ();
	}

	void hits() {
		// Each level requires a different set of types. Levels 1 to 4 need hens and coins, with
		// benches added from level 2. Levels 5 to 7 add trash, and 8 to 10 add lamps. Targets come
		// from level_handelling's static *Hits1 fields.
		if (level_handelling.levelRef == 1) {
			// The test uses >=, so extra hits past the target still satisfy it.
			if (hen_hits >= level_handelling.henHits1 && coin_hits >= level_handelling.coinHits1) {
				Debug.Log ("Win");
				missionComplete.SetActive (true);
				timeStop = false;
				level_handelling.isComplete = true;
				// The 2 second delay keeps the mission panel on screen before the scene changes.
				Invoke ("LoadScene", 2f);
			}
		} else if (level_handelling.levelRef == 2) {
			if (hen_hits >= level_handelling.henHits1 && bench_hits >= level_handelling.benchHits1 && coin_hits >= level_handelling.coinHits1) {
				Debug.Log ("Win");
				missionComplete.SetActive (true);
				timeStop = false;
				level_handelling.isComplete = true;
				Invoke ("LoadScene", 2f);
			}
		} else if (level_handelling.levelRef == 3) {
			if (hen_hits >= level_handelling.henHits1 && bench_hits >= level_handelling.benchHits1 && coin_hits >= level_handelling.coinHits1) {
				Debug.Log ("Win");
				missionComplete.SetActive (true);
				timeStop = false;
				level_handelling.isComplete = true;
				Invoke ("LoadScene", 2f);
			}
		} else if (level_handelling.levelRef == 4) {
			if (hen_hits >= level_handelling.henHits1 && bench_hits >= level_handelling.benchHits1 && coin_hits >= level_handelling.coinHits1) {
				Debug.Log ("Win");
				missionComplete.SetActive (true);
				timeStop = false;
				level_handelling.isComplete = true;
				Invoke ("LoadScene", 2f);
			}
		} else if (level_handelling.levelRef == 5) {
			if (hen_hits >= level_handelling.henHits1 && trash_hits >= level_handelling.trashHits1 && bench_hits >= level_handelling.benchHits1 && coin_hits >= level_handelling.coinHits1) {
				Debug.Log ("Win");
				missionComplete.SetActive (true);
				timeStop = false;
				level_handelling.isComplete = true;
				Invoke ("LoadScene", 2f);
			}
		} else if (level_handelling.levelRef == 6) {
			if (hen_hits >= level_handelling.henHits1 && trash_hits >= level_handelling.trashHits1 && bench_hits >= level_handelling.benchHits1 && coin_hits >= level_handelling.coinHits1) {
				Debug.Log ("Win");
				missionComplete.SetActive (true);
				timeStop = false;
				level_handelling.isComplete = true;
				Invoke ("LoadScene", 2f);
			}
		} else if (level_handelling.levelRef == 7) {
			if (hen_hits >= level_handelling.henHits1 && trash_hits >= level_handelling.trashHits1 && bench_hits >= level_handelling.benchHits1 && coin_hits >= level_handelling.coinHits1) {
				Debug.Log ("Win");
				missionComplete.SetActive (true);
				timeStop = false;
				level_handelling.isComplete = true;
				Invoke ("LoadScene", 2f);
			}
		} else if (level_handelling.levelRef == 8) {
			if (hen_hits >= level_handelling.henHits1 && Lamp_hits >= level_handelling.lampHits1 && trash_hits >= level_handelling.trashHits1 && bench_hits >= level_handelling.benchHits1 && coin_hits >= level_handelling.coinHits1) {
				Debug.Log ("Win");
				missionComplete.SetActive (true);
				timeStop = false;
				level_handelling.isComplete = true;
				Invoke ("LoadScene", 2f);
			}
		} else if (level_handelling.levelRef == 9) {
			if (hen_hits >= level_handelling.henHits1 && Lamp_hits >= level_handelling.lampHits1 && trash_hits >= level_handelling.trashHits1 && bench_hits >= level_handelling.benchHits1 && coin_hits >= level_handelling.coinHits1) {
				Debug.Log ("Win");
				missionComplete.SetActive (true);
				timeStop = false;
				level_handelling.isComplete = true;
				Invoke ("LoadScene", 2f);
			}
		} else if (level_handelling.levelRef == 10) {
			if (hen_hits >= level_handelling.henHits1 && Lamp_hits >= level_handelling.lampHits1 && trash_hits >= level_handelling.trashHits1 && bench_hits >= level_handelling.benchHits1 && coin_hits >= level_handelling.coinHits1) {
				Debug.Log ("Win");
				missionComplete.SetActive (true);
				timeStop = false;
				level_handelling.isComplete = true;
				Invoke ("LoadScene", 2f);
			}
		}
	}

	/// <summary>
	/// Called by name through Invoke, so renaming this method would stop the delayed load.
	/// </summary>
	void LoadScene() {
		Application.LoadLevel (3);
	}

}
