/*
 * Shows the rewardedVideo ad zone when it is ready; only a fully watched ad hides the rewarded
 * object, and nothing happens if the zone isn't ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdManager : MonoBehaviour {

	public GameObject panel;
	public GameObject rewarded;
	public GameObject unlock;
	
	string zone= "rewardedVideo";
	
	// Use this for initialization
	void Awake () {
		zone= "rewardedVideo";
	
		
	}

	public void ShowAd(){
		if (Advertisement.IsReady (zone)) {
			ShowOptions options = new ShowOptions ();
			options.resultCallback = result => {
				// Skipped or failed results leave the rewarded object visible.
				if (result == ShowResult.Finished) {
					RemoveRewardedVid ();
				}
			};
			Advertisement.Show (zone, options);
		}
	}

	
	void RemoveRewardedVid(){
		
		rewarded.SetActive(false);
	}


}
