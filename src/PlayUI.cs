/*
 * Sets up the play scene: shows the instruction panel, starts AdMob and loads an interstitial, and
 * applies the saved vehicle material. Pausing freezes time, opens the pause menu and tries Unity
 * Ads, then AdMob, then Chartboost; resuming restores time.
 */
using UnityEngine;
using UnityEngine.Advertisements;
public class PlayUI : MonoBehaviour
{

    public GameObject pauseMenu;
    public GameObject inst_pannel;
    public GUIText scoreText;
    int val;

    int selectedCar;
    public Material[] veh_mat;

    Material[] mats;
    public GameObject vehicle;

    void Start()
    {
        inst_pannel.SetActive(true);

		
		admob.Admob.Instance().initAdmob(mainUI.banner, mainUI.inter);
		admob.Admob.Instance().loadInterstitial();
		





        // The materials array is edited and assigned back so the renderer uses it;
        // VehicleSelection must be a valid index into veh_mat.
        mats = vehicle.GetComponent<SkinnedMeshRenderer>().materials;
        mats[0] = veh_mat[PlayerPrefs.GetInt("VehicleSelection")];
        vehicle.GetComponent<SkinnedMeshRenderer>().materials = mats;


        val = 1;
    }

    void Update()
    {

    }

    public void OnPause()
    {

        // A timeScale of 0 stops time-scaled updates until OnResume sets it back to 1.
        Time.timeScale = 0;
        pauseMenu.SetActive(true);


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

    public void OnResume()
    {
        Time.timeScale = 1;
        pauseMenu.SetActive(false);
    }

    public void Reload()
    {
        Application.LoadLevel(2);
    }

    public void Home()
    {
        Application.LoadLevel(1);
    }














}
