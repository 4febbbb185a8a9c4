/*
 * Runs the main menu. On start it sets up ads, shows a loading panel and an interstitial before
 * revealing the menu, and restores the music state from PlayerPrefs. Button handlers switch
 * between the menu, level selection and quit panels, toggle and save the Sound setting, open links
 * or an Android share sheet, and quit. The static clickSound is shared with level_selection.
 */
using UnityEngine;
using admob;
using UnityEngine.Advertisements;

public class mainUI : MonoBehaviour {

	public GameObject mainMenu, levelSelection, loading, quitPannel;
	public GameObject soundOn, soundOff;

	public static string banner = null;
	public static string inter;

	/// <summary>
	/// When set, the next Start skips the ad and the loading delay and opens level selection
	/// directly. Start clears it, so it applies to one load only.
	/// </summary>
	public static bool isNotShowAdd;

	/// <summary>
	/// 0 while music is on and 1 while it is muted; sound_on flips between these.
	/// </summary>
	int soundVal;
	/// <summary>
	/// Static, so it stays true across scene loads in one run. Only the first Start in a run forces
	/// Sound to 1.
	/// </summary>
	public static bool is_music;

	string body = "Download and The most thrilling 3D game with realistic effect. It contains Beautiful  HD environment with Easy and smooth controls of differnet kind of vehicle https://play.google.com/store/apps/details?id=com.welnonor.city.real.street.car.parking.simulator3d";

	// Use this for initialization
	void Start () {
		// Each menu load turns the music on; the checks below then follow the saved Sound value.
		GameObject.Find("bg_music").GetComponent<AudioSource>().volume = 1;
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
		banner = "YOUR_ADMOB_BANNER_UNIT_ID";
		inter = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
		admob.Admob.Instance ().initAdmob (banner, inter);
		admob.Admob.Instance ().showBannerRelative (admob.AdSize.Banner, admob.AdPosition.TOP_RIGHT, 0, "defaultBanner");
		admob.Admob.Instance ().loadInterstitial ();

	
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		soundVal = 0;
		soundOn.SetActive (true);
		soundOff.SetActive (false);
		quitPannel.SetActive (false);

		Time.timeScale = 1;

		mainMenu.SetActive (false);

		if (isNotShowAdd) {
			isNotShowAdd = false;
			levelSelection.SetActive (true);
			loading.SetActive (false);
		} else {
			// The ad is tried after 1 second and the menu appears after 6, with the loading panel
			// covering the gap.
			Invoke ("showAdd", 1f);
			loading.SetActive (true);
			levelSelection.SetActive (false);
			Invoke ("showMenu", 6f);
		}

		if (!is_music) {
			is_music=true;
			GameObject.Find ("bg_music").GetComponent<AudioSource>().volume = 1;
			PlayerPrefs.SetInt ("Sound", 1);
		} else if (PlayerPrefs.GetInt ("Sound") == 0) {
			GameObject.Find ("bg_music").GetComponent<AudioSource>().volume = 0;
			soundOff.SetActive (true);
			soundOn.SetActive (false);
			soundVal = 1;
		} else {
			GameObject.Find ("bg_music").GetComponent<AudioSource>().volume = 1;
			soundOff.SetActive (false);
			soundOn.SetActive (true);
			soundVal = 0;
		}
	}

	void showAdd () {
		// If the interstitial has not loaded by then, nothing is shown, and the menu still appears
		// on its own timer.
		if (admob.Admob.Instance ().isInterstitialReady ()) {
			admob.Admob.Instance ().showInterstitial ();

		}
	}

	void showMenu () {
		loading.SetActive (false);
		mainMenu.SetActive (true);
	}

	// Update is called once per frame
	void Update () {
	}

	public void Play() {
		clickSound ();
		mainMenu.SetActive (false);
		levelSelection.SetActive (true);
	}
	public void rate_us () {
		clickSound ();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.jaltavia.crazy.chicken.run.simulator3d");
	}
	public void more_games() {
		clickSound ();
		Application.OpenURL ("https://play.google.com/store/search?q=sysabex%20studio&hl=en");
	}
	public void share() {
		clickSound ();
		// Builds an Android send intent carrying body as plain text, wraps it in a chooser and
		// starts it from Unity's current activity.
		AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");
		intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject> ("setType", "text/plain");
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), body);
		AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");
		AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject> ("createChooser", intentObject, "Share Via");
		currentActivity.Call ("startActivity", jChooser);
	}
	public void sound_on () {
		clickSound ();
		if (soundVal == 0) {
			PlayerPrefs.SetInt ("Sound", 0);
			soundVal = 1;
			soundOff.SetActive (true);
			soundOn.SetActive (false);
			GameObject.Find ("bg_music").GetComponent<AudioSource>().volume = 0;
		} else {
			PlayerPrefs.SetInt ("Sound", 1);
			soundVal = 0;
			soundOff.SetActive (false);
			soundOn.SetActive (true);
			GameObject.Find ("bg_music").GetComponent<AudioSource>().volume = 1;
		}
	}

	public void backFromLevlSel () {
		clickSound ();
		levelSelection.SetActive (false);
		loading.SetActive (false);
		mainMenu.SetActive (true);
	}


	public void loadNext() {
		// Keeps the click sound object alive into the next scene, where clickSound still finds it
		// by name.
		DontDestroyOnLoad (GameObject.Find ("click"));
		Application.LoadLevel (2);
	}

	public void quit () {
		clickSound ();
		quitPannel.SetActive (true);
	}

	public void yes () {
		clickSound ();
		Application.Quit ();
	}

	public void no () {
		clickSound ();
		quitPannel.SetActive (false);
	}

	public static void clickSound () {
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		}
	}
}
