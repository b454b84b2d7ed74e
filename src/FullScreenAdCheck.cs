/*
 * Builds a Google Mobile Ads interstitial and loads it only when the PlayerPrefs flag
 * "showInterstitialAd" is 1. It then polls ten times a second and shows the ad once the level is
 * fully won. Resuming from pause sets the flag to 0, and quitting sets it back to 1.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class FullScreenAdCheck : MonoBehaviour {
	
	private string adUnitId = "ca-app-pub-0000000000000000/0000000000";
	private InterstitialAd interstitial;
	private AdRequest request;
	private bool adcreated;
	
	void Start () {
		
		// adcreated is a fresh per-instance field that is false here, so an interstitial is
		// created on every Start.
		if(PlayerPrefs.GetInt("showInterstitialAd") == 1 || adcreated == false){
			
		interstitial = new InterstitialAd(adUnitId);
			
		// Create an empty ad request.
		request = new AdRequest.Builder().Build();
			
		 adcreated = true;
		}
		
			if (PlayerPrefs.GetInt("showInterstitialAd") == 1){
		
		// Load the interstitial with the request.
		interstitial.LoadAd(request);
				
			}
		
		InvokeRepeating("updateFunc", 0, 0.1f);



	}

	void Update () {
	
	}
	
	/// <summary>
	/// Any application pause notification from Unity puts the game into the pause state shared
	/// through PauseButton.
	/// </summary>
	void OnApplicationPause() {
		PauseButton.PauseActive = true;
	}
	
	void OnDestroy() {
		interstitial.Destroy();
	}

	void OnApplicationQuit() {
		PlayerPrefs.SetInt("showInterstitialAd", 1);
	}

	void updateFunc(){
		if(PlayerPrefs.GetInt("showInterstitialAd") == 1 && score.bolumTamamenBitti){
			// The flag is cleared before the load check, so each completion makes at most one
			// attempt. If the ad is not loaded yet, it is skipped.
			PlayerPrefs.SetInt("showInterstitialAd", 0);
			if (interstitial.IsLoaded()){
				interstitial.Show();
			}
		}

	}
	
}
