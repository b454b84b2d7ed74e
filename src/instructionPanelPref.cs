/*
 * Saves the preference that UIHandler reads to keep the instruction panel hidden, and hides the
 * panel now.
 */
using UnityEngine;

public class instructionPanelPref : MonoBehaviour {

	public GameObject instructionsPanel;

	void Start () {
	
	}
	
	void Update () {

	}

	public void setPref()
	{
		PlayerPrefs.SetInt ("dontShowisTrue", 1);
		instructionsPanel.SetActive (false);
	}
}
