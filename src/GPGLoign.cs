using UnityEngine;
using GooglePlayGames.BasicApi;




public class GPGLoign : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		// The Play Games platform must be activated before Social calls reach it.
		GooglePlayGames.PlayGamesPlatform.Activate();
		
		if(Social.localUser.authenticated == false) {
			Social.localUser.Authenticate(success => {});
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
