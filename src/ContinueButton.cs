/*
 * Draws the level-end and pause menus with Unity's immediate-mode GUI and acts on clicks. Each
 * OnGUI pass loads the pressed and released textures, picks one per button from its pressed flag,
 * then draws only the buttons that fit the static state held by score (level fully won, level
 * lost) and PauseButton (paused). Button rows sit at fixed pixel heights, with one set for screens
 * up to 601 pixels tall and another for taller ones. Clicks load a scene, resume play, or toggle
 * snow, and the snow setting is stored in PlayerPrefs under "snowing" so later scenes read it
 * back.
 */
using UnityEngine;

public class ContinueButton : MonoBehaviour {
	
	public Texture nextLevelButton;
	public Texture menuButton;
	public Texture selectLevelButton;
	public Texture continueButton;
	public Texture restartButton;
	public Texture snowButton;

	private bool nextLevelButtonPressed;
	private bool menuButtonPressed;
	private bool selectLevelButtonPressed;
	private bool continueButtonPressed;
	private bool restartButtonPressed;
	private bool snowButtonPressed;
	/// <summary>
	/// Static, so the value outlives scene loads and is shared by every instance of this class.
	/// </summary>
	public static bool snowActive;
	private bool objectiveComplete;
	private int snowCounter;
	
	// Use this for initialization
	void Start () {
		objectiveComplete = false;
		
		// Only the values 0 and 1 are mapped; any other stored value leaves snowActive as it was
		// from the previous scene.
		if(PlayerPrefs.GetInt("snowing") == 0){
			snowActive = false;
		}

		if(PlayerPrefs.GetInt("snowing") == 1){
			snowActive = true;
		}
		
	}
	
	// Update is called once per frame
	void Update () {

			}
	
	void OnGUI () {


		// Screen.width is an int, so this division truncates. For 1024 it gives 204, and the x
		// used below, Screen.width / 2 - width / 2, is 512 - 102 = 410, which centers the button.
		// The height uses a float divisor: a 600-pixel screen gives 85.71.
		float width = Screen.width / 5;
		float height = Screen.height / 7.0f;
		
		// These textures are reloaded from Resources on every GUI pass, which can run several
		// times per frame.
		Texture pressedNextLevelButton = Resources.Load("NextLevelButtonPressed", typeof(Texture)) as Texture;
		Texture releasedNextLevelButton = Resources.Load("NextLevelButtonReleased", typeof(Texture)) as Texture;
		Texture pressedmenuButton = Resources.Load("ReturnToMenuButtonPressed", typeof(Texture)) as Texture;
		Texture releasedmenuButton = Resources.Load("ReturnToMenuButtonReleased", typeof(Texture)) as Texture; 
		Texture pressedselectLevelButton = Resources.Load("SelectLevelButtonPressed", typeof(Texture)) as Texture;
		Texture releasedselectLevelButton = Resources.Load("SelectLevelButtonReleased", typeof(Texture)) as Texture;
		Texture pressedcontinueButton = Resources.Load("ContinueButtonPressed", typeof(Texture)) as Texture;
		Texture releasedcontinueButton = Resources.Load("ContinueButtonReleased", typeof(Texture)) as Texture;
		Texture pressedrestartButton = Resources.Load("RestartButtonPressed", typeof(Texture)) as Texture;
		Texture releasedrestartButton = Resources.Load("RestartButtonReleased", typeof(Texture)) as Texture;
		Texture pressedsnowButton = Resources.Load("SnowButtonPressed", typeof(Texture)) as Texture;
		Texture releasedsnowButton = Resources.Load("SnowButtonReleased", typeof(Texture)) as Texture;
				
		// The pressed flag picks which texture this pass draws. The flags are set just before a
		// scene load or a resume, so the pressed image shows at most briefly.
		if (nextLevelButtonPressed == false) {
			nextLevelButton = releasedNextLevelButton;
		} else {
			nextLevelButton = pressedNextLevelButton;
		}
		
		if (menuButtonPressed == false) {
			menuButton = releasedmenuButton;
		} else {
			menuButton = pressedmenuButton;
		}

		if (selectLevelButtonPressed == false) {
			selectLevelButton = releasedselectLevelButton;
		} else {
			selectLevelButton = pressedselectLevelButton;
		}

		if (continueButtonPressed == false) {
			continueButton = releasedcontinueButton;
		} else {
			continueButton = pressedcontinueButton;
		}

		if (restartButtonPressed == false) {
			restartButton = releasedrestartButton;
		} else {
			restartButton = pressedrestartButton;
		}

		if (snowButtonPressed == false) {
			snowButton = releasedsnowButton;
		} else {
			snowButton = pressedsnowButton;
		}

			
		// The next-level button needs a fully won level that is not Level25. It loads the next
		// build index, so it relies on the levels being in order in the build settings.
		if(Application.loadedLevelName != "Level25" && score.bolumTamamenBitti == true){
			// The tests <= 601 and > 601 exclude each other, so each button is drawn exactly once,
			// at the row for the current screen height.
			if(Screen.height <= 601){
		if (GUI.Button(new Rect(Screen.width / 2 - width / 2, 120, width, height), nextLevelButton, string.Empty)) {
			nextLevelButtonPressed = true;
					Application.LoadLevel(Application.loadedLevel + 1);
			}
			}
			if(Screen.height > 601){
			if (GUI.Button(new Rect(Screen.width / 2 - width / 2, 220, width, height), nextLevelButton, string.Empty)) {
				nextLevelButtonPressed = true;
				Application.LoadLevel(Application.loadedLevel + 1);
			}				
			}
		}

		if(PauseButton.PauseActive){
			if(Screen.height <= 601){
		if (GUI.Button(new Rect(Screen.width / 2 - width / 2, 230, width, height), menuButton, string.Empty)) {
			menuButtonPressed = true;
			// PauseActive is static and would otherwise still be true after the menu scene loads.
			PauseButton.PauseActive = false;
					Application.LoadLevel("Menu1final2");
			}
			}
			if(Screen.height > 601){
			if (GUI.Button(new Rect(Screen.width / 2 - width / 2, 400, width, height), menuButton, string.Empty)) {
				menuButtonPressed = true;
				PauseButton.PauseActive = false;
				Application.LoadLevel("Menu1final2");
			}				
			}
		}

		if(score.bolumTamamenBitti){
			if(Screen.height <= 601){
		if (GUI.Button(new Rect(Screen.width / 2 - width / 2, 240, width, height), selectLevelButton, string.Empty)) {
					Application.LoadLevel("SelectLevel");
					selectLevelButtonPressed = true;
			}
			}
			if(Screen.height > 601){
			if (GUI.Button(new Rect(Screen.width / 2 - width / 2, 400, width, height), selectLevelButton, string.Empty)) {
				Application.LoadLevel("SelectLevel");
				selectLevelButtonPressed = true;
			}
				
			}
		}

		// After a loss, the select-level button sits higher than after a win, because the lost
		// state shows no next-level button.
		if(score.bolumKaybedildi){
			if(Screen.height <= 601){
				if (GUI.Button(new Rect(Screen.width / 2 - width / 2, 150, width, height), selectLevelButton, string.Empty)) {
					Application.LoadLevel("SelectLevel");
					selectLevelButtonPressed = true;
				}
			}
			if(Screen.height > 601){
				if (GUI.Button(new Rect(Screen.width / 2 - width / 2, 250, width, height), selectLevelButton, string.Empty)) {
					Application.LoadLevel("SelectLevel");
					selectLevelButtonPressed = true;
				}
				
			}
		}
		
		// Restart appears in three states: won, lost, and paused. Each copy clears PauseActive
		// before reloading the current scene by name.
		if(score.bolumTamamenBitti){
			if(Screen.height <= 601){
		if (GUI.Button(new Rect(Screen.width / 2 - width / 2, 360, width, height), restartButton, string.Empty)) {
			restartButtonPressed = true;
			PauseButton.PauseActive = false;
				Application.LoadLevel(Application.loadedLevelName);
			}
			}
			if(Screen.height > 601){
				if (GUI.Button(new Rect(Screen.width / 2 - width / 2, 580, width, height), restartButton, string.Empty)) {
					restartButtonPressed = true;
					PauseButton.PauseActive = false;
					Application.LoadLevel(Application.loadedLevelName);
				}				
			}
		}

		if(score.bolumKaybedildi){
			if(Screen.height <= 601){
				if (GUI.Button(new Rect(Screen.width / 2 - width / 2, 270, width, height), restartButton, string.Empty)) {
					restartButtonPressed = true;
					PauseButton.PauseActive = false;
					Application.LoadLevel(Application.loadedLevelName);
				}
			}
			if(Screen.height > 601){
				if (GUI.Button(new Rect(Screen.width / 2 - width / 2, 450, width, height), restartButton, string.Empty)) {
					restartButtonPressed = true;
					PauseButton.PauseActive = false;
					Application.LoadLevel(Application.loadedLevelName);
				}				
			}
		}

		if(PauseButton.PauseActive){
			if(Screen.height <= 601){
				if (GUI.Button(new Rect(Screen.width / 2 - width / 2, 120, width, height), restartButton, string.Empty)) {
					restartButtonPressed = true;
					PauseButton.PauseActive = false;
					Application.LoadLevel(Application.loadedLevelName);
				}
			}
			if(Screen.height > 601){
				if (GUI.Button(new Rect(Screen.width / 2 - width / 2, 250, width, height), restartButton, string.Empty)) {
					restartButtonPressed = true;
					PauseButton.PauseActive = false;
					Application.LoadLevel(Application.loadedLevelName);
				}				
			}
		}

		// Resuming sets the level's time scale back and disarms the interstitial ad, so it is not
		// shown after a pause.
		if(PauseButton.PauseActive){
			if(Screen.height <= 601){
				if (GUI.Button(new Rect(Screen.width / 2 - width / 2, 340, width, height), continueButton, string.Empty)) {
					continueButtonPressed = true;
					PauseButton.PauseActive = false;
					Time.timeScale = PauseButton.resumeTimeScale;
					PlayerPrefs.SetInt("showInterstitialAd", 0);
				}
			}
			if(Screen.height > 601){
				if (GUI.Button(new Rect(Screen.width / 2 - width / 2, 550, width, height), continueButton, string.Empty)) {
					continueButtonPressed = true;
					PauseButton.PauseActive = false;
					Time.timeScale = PauseButton.resumeTimeScale;
					PlayerPrefs.SetInt("showInterstitialAd", 0);
				}				
			}
		}

		
		// The snow toggle is a fixed 100 by 100 pixel button placed 250 pixels from the right
		// edge. Only the pause menu shows it.
		if(PauseButton.PauseActive == true){
			if (GUI.Button(new Rect(Screen.width - 250, 50, 100, 100), snowButton, string.Empty)) {
				// snowCounter cycles through 0, 1 and 2, then resets to 0. A first click gives 1,
				// which shows the pressed texture. A second click gives 2, which shows the
				// released texture and then resets the counter. The texture therefore alternates
				// on each click.
				snowCounter += 1;
				
				if (snowCounter == 1){
					snowButtonPressed = true;
				}
				
				else {
					snowButtonPressed = false;
				}
				
				if(snowCounter > 1) {
					snowCounter = 0;
				}
				
				Debug.Log(snowCounter);
				Debug.Log(snowButtonPressed);
				GameObject snowobj = GameObject.Find("Snow_WithSplash_Legacy_Prefab");
				
				// The toggle itself follows snowActive, not the counter. Turning snow off hides
				// the snow prefab found by name. Turning it on activates every child of
				// "SnowingObject". Either way, the choice is saved to "snowing".
				if(snowActive){
					snowobj.SetActive(false);
					snowActive = false;
					PlayerPrefs.SetInt ("snowing", 0);
				}
				
				else if(!snowActive) {
					GameObject sobj = GameObject.Find("SnowingObject");
					PlayerPrefs.SetInt ("snowing", 1);
					foreach (Transform child in sobj.transform)
						child.gameObject.SetActive (true);
					
					snowActive = true;
				}
			}
		}
		
	}

	
}
