/*
 * Runs the end-of-level screen. On success it shows the complete panel, raises the saved highest
 * level and adds coins; on failure it shows the fail panel and the current coin total. It then
 * sets the background volume from the Sound preference. After that it tries one ad in turn: a
 * Unity Ads video, else an AdMob interstitial, else a Chartboost interstitial. The buttons play
 * the click sound and load a scene after a delay through Invoke.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
public class LevelEnd : MonoBehaviour {

    public GameObject levelComplete;
    public GameObject levelFail;
    public GameObject levelLoad;

    int select_level,high_level;
    int i_totTime,i_totTruck, i_totAnimals;
    int i_tot;

    

    int i_allCoins;

    // Use this for initialization
    void Start() {
        levelLoad.SetActive(false);
        if (level_handelling.isComplete)
        {
            levelComplete.SetActive(true);
            levelFail.SetActive(false);
            unlock();

            i_allCoins = PlayerPrefs.GetInt("TotalCoins");

            // The reward is ten coins per unit of stored TotalTime, e.g. a TotalTime of 7 gives 70
            // coins.
            i_totTime = PlayerPrefs.GetInt("TotalTime") * 10;
            

            i_tot = i_totTime;
			GameObject.Find("coinsWinText").GetComponent<Text>().text = i_tot.ToString();
			// Reads TotalCoins before the update below, so the displayed total equals the value
			// saved next.
			GameObject.Find("totalText").GetComponent<Text>().text=(PlayerPrefs.GetInt("TotalCoins")+i_tot).ToString();
			
			PlayerPrefs.SetInt("TotalCoins", i_tot+i_allCoins);
        }
        else
        {
            levelFail.SetActive(true);
            levelComplete.SetActive(false);

           
            GameObject.Find("Coin_text").GetComponent<Text>().text = PlayerPrefs.GetInt("TotalCoins").ToString();
			
        }

		admob.Admob.Instance().initAdmob(mainUI.banner, mainUI.inter);
		admob.Admob.Instance().loadInterstitial();
		
        // Only 0 mutes the music; any other stored value gives full volume.
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            GameObject.Find("Bg").GetComponent<AudioSource>().volume = 0;
        }
        else
        {
            GameObject.Find("Bg").GetComponent<AudioSource>().volume = 1;
        }

		if (Advertisement.IsReady()) {

			Advertisement.Show("video");
			
		} else {

			if(admob.Admob.Instance().isInterstitialReady()){
				
				admob.Admob.Instance().showInterstitial();
				
			}
			else{
				ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
				
			}

		}
    }

    // Update is called once per frame
    void Update() {

    }

    public void Restart() {

        Application.LoadLevel(2);
        clickSound();
        Invoke("Reload", 1f);

    }

    public void next() {

		clickSound();
        Invoke("NextLevel", 1.0f);

    }

    public void menu() {

		clickSound();
        Invoke("Home", 1.0f);

    }


    void unlock() {

        select_level = PlayerPrefs.GetInt("SelectLevel");
        high_level = PlayerPrefs.GetInt("HighestLevel");
        // Only a higher selected level is saved, so replaying an earlier level never lowers
        // HighestLevel.
        if (select_level > high_level)
        {
            PlayerPrefs.SetInt("HighestLevel", select_level);
        }

    }


	
	void clickSound(){
		
		// The click plays only when Sound is exactly 1, so values other than 0 or 1 keep the music
		// on but the clicks silent.
		if (PlayerPrefs.GetInt("Sound") == 1)
		{
			GameObject.Find("click").GetComponent<AudioSource>().Play();
		}

	}

    void Reload()
    {
        Application.LoadLevel(3);
    }

    void Home()
    {
        Application.LoadLevel(1);
    }

    void NextLevel()
    {
        // Sets the mainUI flag before loading scene 1, which Home loads without setting it.
        mainUI.isNotShowAdd = true;
        Application.LoadLevel(1);
    }

}
