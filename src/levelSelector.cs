using System;
using UnityEngine;

/// <summary>
/// Loads the level named by this object, but only when its own key marks it open (the previous
/// level has been cleared).
/// </summary>
public class levelSelector : MonoBehaviour {

	GameObject[] levelmember;
	GameObject nextLevel;
	Texture lockimage;

	bool levelisavailabletoplay = true;
	float timeUntilDissapperance = 3;


	// Use this for initialization
	void Start () {

		levelisavailabletoplay = true;

	}
	
	// Update is called once per frame
	void Update () {
	
		if (levelisavailabletoplay == false) {
			timeUntilDissapperance -= Time.deltaTime;
			if (timeUntilDissapperance < 0) {
				levelisavailabletoplay = true;
			}
		}
	}


	void OnMouseDown()
	{
		// The name must be "LevelN" with N an integer; "Level7" splits into "" and "7".
		string[] levelNumberArray = gameObject.name.Split (new string[]{"Level"}, System.StringSplitOptions.None);


		string previousLevelNumber = (Convert.ToInt32 (levelNumberArray [1]) - 1).ToString ();


		string previousLevel = "Level" + previousLevelNumber;

		// The PlayerPrefs key "LevelN" holds 1 once level N-1 is cleared, opening level N, and
		// GetInt returns 0 for keys never set.
		string status = PlayerPrefs.GetInt (gameObject.name).ToString ();

		


		if (Convert.ToInt32 (status) == 1) {
			
				Application.LoadLevel(gameObject.name);
			
		}else if (gameObject.name=="Level1") {
			Application.LoadLevel("Level1");
		}else if (Convert.ToInt32 (status) == 0) {
			// The warning shows for 3 seconds, or until its button is pressed.
			levelisavailabletoplay = false;
			timeUntilDissapperance = 3;
		}

	}

	void OnGUI()
	{
		if (levelisavailabletoplay == false) {
				if (GUI.Button (new Rect ((Screen.width / 2) - 100, (Screen.height / 2) - 40, 180, 80), "Level not unlocked!")) {
						levelisavailabletoplay = true;
				}
		}

	}

}
