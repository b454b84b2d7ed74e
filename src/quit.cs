using UnityEngine;

public class quit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Escape from "Build Scene" goes to Menu1final3; from any other scene it goes to
		// SelectLevel.
		if (Input.GetKey (KeyCode.Escape)) {
            if (Application.loadedLevelName != "Build Scene")
            {
                // The banner is removed before leaving, so it does not stay on screen.
                inGameGui.adDestroy();
                Application.LoadLevel("SelectLevel");
            }
            else
            {
                inGameGui.adDestroy();
                Application.LoadLevel("Menu1final3");
            }
        }
	}
}
