/*
 * Drives the canvas panels for winning, losing and pausing. Awake resolves any unassigned panel by
 * name and hides all three. Start launches two coroutines that each wait once for the win (not on
 * Level25) or loss state and then show their panel. Update keeps the pause panel's visibility in
 * step with PauseButton.PauseActive. The public methods are button handlers, and each first
 * destroys the banner ad through adDestroy.
 */
using UnityEngine;
using System.Collections;

public class inGameGui : MonoBehaviour
{
	public GameObject levelWonPanel;
	public GameObject levelLosePanel;
	public GameObject pausePanel;
	public static bool snowActive;
	private bool objectiveComplete;
	private int snowCounter;
	
	private void Awake()
	{
		// The lookup must come before the panels are hidden, because GameObject.Find only returns
		// active objects.
		if(levelWonPanel == null)
		{
			levelWonPanel = GameObject.Find("LevelWonPanel");
		}
		
		if(levelLosePanel == null)
		{
			levelLosePanel = GameObject.Find("LevelLosePanel");
		}

		if(pausePanel == null)
		{
			pausePanel = GameObject.Find("PausePanel");
		}
		
		if (levelWonPanel)
		{
			levelWonPanel.SetActive(false);
		}
		
		if (levelLosePanel)
		{
			levelLosePanel.SetActive(false);
		}

		if (pausePanel) 
		{
			pausePanel.SetActive(false);
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		objectiveComplete = false;

		StartCoroutine(WaitForLevelLose());
		StartCoroutine(WaitForEndOfLevel());
	}
	
	// Update is called once per frame
	void Update () {
		ControlPause ();
	}
	
	/// <summary>
	/// Writes the panel state every frame, so setting PauseActive from anywhere opens or closes the
	/// panel. The second branch is simply the true case.
	/// </summary>
	void ControlPause(){
		bool temp = true;
		bool lol = PauseButton.PauseActive;
		
		if (lol == false)
		{
			pausePanel.SetActive(false);
		}
		else if (lol == temp)
		{
			pausePanel.SetActive(true);
		}
	}
	
	IEnumerator WaitForEndOfLevel()
	{
		// WaitUntil re-checks the condition each frame, and the panel is shown once when the
		// coroutine resumes.
		yield return new WaitUntil(() => (score.bolumTamamenBitti == true && Application.loadedLevelName != "Level25"));
		
		levelWonPanel.SetActive(true);
	}
	
	IEnumerator WaitForLevelLose()
	{
		yield return new WaitUntil(() => score.bolumKaybedildi == true);
		
		levelLosePanel.SetActive(true);
	}

	public void GoNextLevel() 
	{
		adDestroy();
		Application.LoadLevel(Application.loadedLevel + 1);
	}

	public void ReturnToMenu()
	{
		adDestroy();
		// PauseActive is static and would otherwise carry into the next scene.
		PauseButton.PauseActive = false;
		Application.LoadLevel("Menu1final3");
	}
	
	public void GoLevelSelectScene()
	{
		adDestroy();
		Application.LoadLevel("SelectLevel");
	}
	
	public void Restart()
	{
		adDestroy();
		PauseButton.PauseActive = false;
		Application.LoadLevel(Application.loadedLevelName);

	}
	
	public void ContinueGame()
	{
		adDestroy();
		PauseButton.PauseActive = false;
		pausePanel.SetActive(false);
		// Restores the time scale saved by PauseButton, and the next line disarms the interstitial
		// so it does not show after a pause.
		Time.timeScale = PauseButton.resumeTimeScale;
		PlayerPrefs.SetInt("showInterstitialAd", 0);
	}
	
	public static void adDestroy()
	{
		// The banner is destroyed only when score reports it loaded.
		if(score.adload == true)
		{
			score.bannerView.Destroy();		
		}
	}
}
