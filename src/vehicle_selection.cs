/*
 * Drives a vehicle picker: two arrow buttons step an index from 0 to 4, show the matching vehicle
 * object and, for a locked vehicle, its coin price and an unlock button. The index is mirrored
 * into the VehicleSelection preference, which unlock and VehicleSelSelect read back instead of the
 * field. Unlock flags (VehicleSel1 to VehicleSel5, index plus one) and the TotalCoins balance live
 * in PlayerPrefs, where a missing key reads as 0 and so as locked. Confirming an unlocked vehicle
 * shows a loading panel, then an ad if one is ready, then loads scene 2.
 */
using UnityEngine;
using ChartboostSDK;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class vehicle_selection : MonoBehaviour {

	public GameObject veh_Sel;
	public GameObject lev_Sel;
	public GameObject[] vehicle;
	public GameObject left;
	public GameObject right;
	public GameObject Unlock;
	public GameObject videoPannel;
	public GameObject loading;
	public GameObject coin_bar;
	/// <summary>
	/// Current vehicle index, kept within 0 to 4 by the arrow handlers; it also indexes vehicle, so
	/// that array needs at least five entries.
	/// </summary>
	int val;
	float speed=40;
	/// <summary>
	/// Static, so the last confirmed index outlives this component and the scene load that
	/// VehicleSelSelect starts.
	/// </summary>
	public static int counter=0;
	/// <summary>
	/// Price of the vehicle being shown; the arrow handlers use it only to fill the coin_value
	/// text, while unlock uses its own literal prices.
	/// </summary>
	int i_coin_val;

	/// <summary>
	/// Each visit starts at index 0 and writes that to preferences, so a VehicleSelection left from
	/// an earlier visit is not used.
	/// </summary>
	void Start(){
		val=0;
		PlayerPrefs.SetInt ("VehicleSelection", val);
		GameObject.Find ("coin_value").GetComponent<Text> ().enabled = false;
		// Sets up AdMob with the unit ids held on mainUI and preloads an interstitial so showAdd
		// can use it later.
		admob.Admob.Instance().initAdmob(mainUI.banner,mainUI.inter);
		admob.Admob.Instance ().loadInterstitial ();
		GameObject.Find ("Coin_text").GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
		PlayerPrefs.SetInt ("ChickenSelection", 0);
		Unlock.SetActive (false);
		coin_bar.SetActive (false);

		// Only index 0 is switched on; the other vehicles keep their active state from the scene.
		// The unlock button stays hidden here whatever VehicleSel1 holds.
		vehicle [0].SetActive (true);
	}
	void Update(){
		
	}
	/// <summary>
	/// Steps the index up by one, capped at 4, then refreshes the shown vehicle, price and unlock
	/// button. Example: from 3 it goes to 4, shows price 10000 and, if VehicleSel5 is 0, the unlock
	/// button; the left button is then disabled.
	/// </summary>
	public void press_left()
	{
		clickSound ();
		if(val<4)
		{
			val++;
		}
		print ("Right : " + val);
		PlayerPrefs.SetInt ("VehicleSelection", val);
		// Hide every vehicle first so only the selected one stays visible.
		for (int i = 0; i < vehicle.Length; i++) 
		{
			vehicle [i].SetActive (false);
		}
		vehicle [val].SetActive (true);
		// Index n uses flag VehicleSel(n+1); prices are 1000, 1000, 3000, 5000 and 10000. A flag
		// of 0 shows the price and unlock button, any other value hides them.
		if (val == 0) {
			i_coin_val = 1000;
			if (PlayerPrefs.GetInt ("VehicleSel1") == 0) {
				Unlock.SetActive (true);
				GameObject.Find ("coin_value").GetComponent<Text> ().enabled = true;
				GameObject.Find ("coin_value").GetComponent<Text> ().text = i_coin_val.ToString ();
			} else {
				GameObject.Find ("coin_value").GetComponent<Text> ().enabled = false;
				Unlock.SetActive (false);
			}
		}
		else if (val == 1) {
			i_coin_val = 1000;
			if (PlayerPrefs.GetInt ("VehicleSel2") == 0) {
				Unlock.SetActive (true);
				GameObject.Find ("coin_value").GetComponent<Text> ().enabled = true;
				GameObject.Find ("coin_value").GetComponent<Text> ().text = i_coin_val.ToString ();
			} else {
				GameObject.Find ("coin_value").GetComponent<Text> ().enabled = false;
				Unlock.SetActive (false);
			}
		}
		else if (val == 2) {
			i_coin_val = 3000;
			if (PlayerPrefs.GetInt ("VehicleSel3") == 0) {
				Unlock.SetActive (true);
				GameObject.Find ("coin_value").GetComponent<Text> ().enabled = true;
				GameObject.Find ("coin_value").GetComponent<Text> ().text = i_coin_val.ToString ();
			} else {
				GameObject.Find ("coin_value").GetComponent<Text> ().enabled = false;
				Unlock.SetActive (false);
			}
		}
		else if (val == 3) {
			i_coin_val = 5000;
			if (PlayerPrefs.GetInt ("VehicleSel4") == 0) {
				Unlock.SetActive (true);
				GameObject.Find ("coin_value").GetComponent<Text> ().enabled = true;
				GameObject.Find ("coin_value").GetComponent<Text> ().text = i_coin_val.ToString ();
			} else {
				GameObject.Find ("coin_value").GetComponent<Text> ().enabled = false;
				Unlock.SetActive (false);
			}
		}
		else if (val == 4) {
			i_coin_val = 10000;
			if (PlayerPrefs.GetInt ("VehicleSel5") == 0) {
				Unlock.SetActive (true);
				GameObject.Find ("coin_value").GetComponent<Text> ().enabled = true;
				GameObject.Find ("coin_value").GetComponent<Text> ().text = i_coin_val.ToString ();
			} else {
				GameObject.Find ("coin_value").GetComponent<Text> ().enabled = false;
				Unlock.SetActive (false);
			}
		}

			// After moving up there is a lower index again, so the right button is re-enabled; at
			// the top index the left button is disabled.
			if(val>0)
			{
			right.GetComponent<Button> ().interactable = true;
			}
			if(val>=4)
			{
				left.GetComponent<Button> ().interactable = false;
			}
	}
	/// <summary>
	/// Mirror of press_left: steps the index down by one, not below 0, and applies the same
	/// per-index price display.
	/// </summary>
	public void press_right()
	{
		clickSound ();
		if(val>0)
		{
			val--;
		}
		print ("Left : " + val);
		PlayerPrefs.SetInt ("VehicleSelection", val);
		for (int i = 0; i < vehicle.Length; i++) 
		{
			vehicle [i].SetActive (false);
		}

		vehicle [val].SetActive (true);
		if (val == 0) {
			i_coin_val = 1000;
			if (PlayerPrefs.GetInt ("VehicleSel1") == 0) {
				Unlock.SetActive (true);
				GameObject.Find ("coin_value").GetComponent<Text> ().enabled = true;
				GameObject.Find ("coin_value").GetComponent<Text> ().text = i_coin_val.ToString ();
			} else {
				GameObject.Find ("coin_value").GetComponent<Text> ().enabled = false;
				Unlock.SetActive (false);
			}
		}
		else if (val == 1) {
			i_coin_val = 1000;
			if (PlayerPrefs.GetInt ("VehicleSel2") == 0) {
				Unlock.SetActive (true);
				GameObject.Find ("coin_value").GetComponent<Text> ().enabled = true;
				GameObject.Find ("coin_value").GetComponent<Text> ().text = i_coin_val.ToString ();
			} else {
				GameObject.Find ("coin_value").GetComponent<Text> ().enabled = false;
				Unlock.SetActive (false);
			}
		}
		else if (val == 2) {
			i_coin_val = 3000;
			if (PlayerPrefs.GetInt ("VehicleSel3") == 0) {
				Unlock.SetActive (true);
				GameObject.Find ("coin_value").GetComponent<Text> ().enabled = true;
				GameObject.Find ("coin_value").GetComponent<Text> ().text = i_coin_val.ToString ();
			} else {
				GameObject.Find ("coin_value").GetComponent<Text> ().enabled = false;
				Unlock.SetActive (false);
			}
		}
		else if (val == 3) {
			i_coin_val = 5000;
			if (PlayerPrefs.GetInt ("VehicleSel4") == 0) {
				Unlock.SetActive (true);
				GameObject.Find ("coin_value").GetComponent<Text> ().enabled = true;
				GameObject.Find ("coin_value").GetComponent<Text> ().text = i_coin_val.ToString ();
			} else {
				GameObject.Find ("coin_value").GetComponent<Text> ().enabled = false;
				Unlock.SetActive (false);
			}
		}
		else if (val == 4) {
			i_coin_val = 10000;
			if (PlayerPrefs.GetInt ("VehicleSel5") == 0) {
				Unlock.SetActive (true);
				GameObject.Find ("coin_value").GetComponent<Text> ().enabled = true;
				GameObject.Find ("coin_value").GetComponent<Text> ().text = i_coin_val.ToString ();
			} else {
				GameObject.Find ("coin_value").GetComponent<Text> ().enabled = false;
				Unlock.SetActive (false);
			}
		}
		// Below the top index the left button is usable again.
		if(val<4)
		{
			left.GetComponent<Button> ().interactable = true;
		}
		// At index 0 this overrides the branch above: the unlock button and price are hidden even
		// if VehicleSel1 is 0, and the right button is disabled.
		if (val == 0) {
			Unlock.SetActive (false);
			GameObject.Find ("coin_value").GetComponent<Text> ().enabled = false;
			right.GetComponent<Button> ().interactable = false;
		}
	}
	/// <summary>
	/// Confirms the vehicle stored in VehicleSelection. Index 0 proceeds without a flag check;
	/// indices 1 to 4 proceed only when their VehicleSel flag is nonzero, otherwise the coin bar
	/// shows for 3 seconds and nothing else happens.
	/// </summary>
	public void VehicleSelSelect()
	{
		clickSound ();
		counter=PlayerPrefs.GetInt ("VehicleSelection");
		if (counter == 0) {
			// The 0.1 s Invoke delay lets the canvas and loading panel appear before showAdd runs.
			// Invoke calls by method name, so renaming showAdd or remove_coinBar breaks these
			// calls without a compile error.
			GameObject.Find ("Canvas").GetComponent<Canvas> ().enabled = true;
			loading.SetActive (true);
			Invoke ("showAdd",0.1f);
		} else if (counter == 1) {
			if (PlayerPrefs.GetInt ("VehicleSel2") == 0) {
				coin_bar.SetActive (true);
				Invoke ("remove_coinBar",3);
			} else
			{
				GameObject.Find ("Canvas").GetComponent<Canvas> ().enabled = true;
				loading.SetActive (true);
				Invoke ("showAdd",0.1f);
			}
		} else if (counter == 2) {
			if (PlayerPrefs.GetInt ("VehicleSel3") == 0) {
				coin_bar.SetActive (true);
				Invoke ("remove_coinBar",3);
			} else
			{
				GameObject.Find ("Canvas").GetComponent<Canvas> ().enabled = true;
				loading.SetActive (true);
				Invoke ("showAdd",0.1f);
			}
		} else if (counter == 3) {
			if (PlayerPrefs.GetInt ("VehicleSel4") == 0) {
				coin_bar.SetActive (true);
				Invoke ("remove_coinBar",3);
			} else
			{
				GameObject.Find ("Canvas").GetComponent<Canvas> ().enabled = true;
				loading.SetActive (true);
				Invoke ("showAdd",0.1f);
			}
		} else if (counter == 4) {
			if (PlayerPrefs.GetInt ("VehicleSel5") == 0) {
				coin_bar.SetActive (true);
				Invoke ("remove_coinBar",3);
			} else
			{
				GameObject.Find ("Canvas").GetComponent<Canvas> ().enabled = true;
				loading.SetActive (true);
				Invoke ("showAdd",0.1f);
			}
		}
	}
	/// <summary>
	/// Hides the Chicken Selection canvas, shows a Unity Ads video if one is ready, else an AdMob
	/// interstitial if loaded, else no ad, and in each case schedules loadNext one second later.
	/// </summary>
	void showAdd()
	{
		GameObject.Find ("Chicken Selection").GetComponent<Canvas> ().enabled = false;
		if (Advertisement.IsReady ()) {
			Advertisement.Show ("video");	
		}else if(admob.Admob.Instance().isInterstitialReady()){
			admob.Admob.Instance().showInterstitial();
	}
	Invoke ("loadNext",1);
	}
	void loadNext()
	{
		// Loads the scene at build index 2.
		Application.LoadLevel (2);
	}
	/// <summary>
	/// Buys the vehicle at the stored index when TotalCoins covers its price: sets its flag to 1,
	/// subtracts the price and updates both the label and the saved balance. Example: 4200 coins at
	/// index 2 (price 3000) leaves 1200. Short of coins, the coin bar shows for 2 seconds and
	/// nothing is saved.
	/// </summary>
	public void unlock()
	{
		clickSound ();
		val = PlayerPrefs.GetInt ("VehicleSelection");
		int coins_value = PlayerPrefs.GetInt ("TotalCoins");
		if(val==0)
		{
			if (coins_value >= 1000) {
				PlayerPrefs.SetInt ("VehicleSel1", 1);
				GameObject.Find ("coin_value").GetComponent<Text> ().enabled = false;
				int after_update_coin = coins_value - 1000;
				GameObject.Find ("Coin_text").GetComponent<Text> ().text = after_update_coin.ToString ();
				PlayerPrefs.SetInt ("TotalCoins", after_update_coin);
				Unlock.SetActive (false);
			} else {
				coin_bar.SetActive (true);
				Invoke ("remove_coinBar", 2);
			}
		} else if (val == 1) {
			if (coins_value >= 1000) {
				PlayerPrefs.SetInt ("VehicleSel2", 1);
				GameObject.Find ("coin_value").GetComponent<Text> ().enabled = false;
				int after_update_coin = coins_value - 1000;
				GameObject.Find ("Coin_text").GetComponent<Text> ().text = after_update_coin.ToString ();
				PlayerPrefs.SetInt ("TotalCoins", after_update_coin);
				Unlock.SetActive (false);
			} else {
				coin_bar.SetActive (true);
				Invoke ("remove_coinBar", 2);
			}
		} else if (val == 2) {
			if (coins_value >= 3000) {
				PlayerPrefs.SetInt ("VehicleSel3", 1);
				GameObject.Find ("coin_value").GetComponent<Text> ().enabled = false;
				int after_update_coin = coins_value - 3000;
				GameObject.Find ("Coin_text").GetComponent<Text> ().text = after_update_coin.ToString ();
				PlayerPrefs.SetInt ("TotalCoins", after_update_coin);
				Unlock.SetActive (false);
			} else {
				coin_bar.SetActive (true);
				Invoke ("remove_coinBar", 2);
			}
		} else if (val == 3) {
			if (coins_value >= 5000) {
				PlayerPrefs.SetInt ("VehicleSel4", 1);
				GameObject.Find ("coin_value").GetComponent<Text> ().enabled = false;
				int after_update_coin = coins_value - 5000;
				GameObject.Find ("Coin_text").GetComponent<Text> ().text = after_update_coin.ToString ();
				PlayerPrefs.SetInt ("TotalCoins", after_update_coin);
				Unlock.SetActive (false);
			} else {
				coin_bar.SetActive (true);
				Invoke ("remove_coinBar", 2);
			}
		} else if (val == 4) {
			if (coins_value >= 10000) {
				PlayerPrefs.SetInt ("VehicleSel5", 1);
				GameObject.Find ("coin_value").GetComponent<Text> ().enabled = false;
				int after_update_coin = coins_value - 10000;
				GameObject.Find ("Coin_text").GetComponent<Text> ().text = after_update_coin.ToString ();
				PlayerPrefs.SetInt ("TotalCoins", after_update_coin);
				Unlock.SetActive (false);
			} else {
				coin_bar.SetActive (true);
				Invoke ("remove_coinBar", 2);
			}
		}
	}
	/// <summary>
	/// Called by name through Invoke after a delay, to hide the coin bar again.
	/// </summary>
	void remove_coinBar()
	{
		coin_bar.SetActive (false);
	}
	/// <summary>
	/// Closes the video panel.
	/// </summary>
	public void no()
	{
		videoPannel.SetActive (false);
	}
	/// <summary>
	/// Returns from the vehicle panel to the level panel.
	/// </summary>
	public void backToLevel()
	{
		clickSound ();
		veh_Sel.SetActive (false);
		lev_Sel.SetActive (true);
	}
	/// <summary>
	/// Plays the click only when the Sound preference is 1; an unset preference reads as 0, so
	/// clicks are silent until it is set.
	/// </summary>
	void clickSound()
	{
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		}
	}
}
