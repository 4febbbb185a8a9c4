using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashScript : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Restores normal speed in case an earlier scene left time paused.
		Time.timeScale = 1;
		StartCoroutine(LoadMainMenu ());
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	IEnumerator LoadMainMenu() {
		// Keeps the splash up for 3 seconds, then loads the scene after it in build order.
		yield return new WaitForSeconds (3);
		SceneManager.LoadScene (SceneManager.GetActiveScene()
			.buildIndex+1);
	}
}
