/*
 * Each Start turns snow on and arms the interstitial ad flag.
 */
using UnityEngine;

public class checkIfSnowIsActive : MonoBehaviour {
		
	void Start () {
		PlayerPrefs.SetInt ("snowing", 1);
		PlayerPrefs.SetInt ("showInterstitialAd", 1);
	}

	void Update () {
		
	}

	
}
