using UnityEngine;

public class backToMenu : MonoBehaviour {
	
	void Start () {
	
	}
	
	
	void Update () {
	
		// On Android, the Back key arrives as Escape.
		if (Input.GetKey("escape")){
			// there you are changing the level by yourself from SceneManager::
			UnityEngine.SceneManagement.SceneManager.LoadScene("Menu1final3");
		}//if
		
	}
}
