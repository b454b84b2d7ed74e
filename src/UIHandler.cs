/*
 * On start, looks up scene panels, the cannon and the fire object and stores them in static fields
 * for other scripts, then hides them. finish.finishLevel later shows the cannon and fire and sets
 * buildFinished.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIHandler : MonoBehaviour
{

	public static GameObject savePanel = null;
	public static GameObject loadPanel;
	public static GameObject fire;
	public static GameObject cannon;
	public static GameObject elementPanel;
	public static GameObject buildingListPanel;
	public static GameObject loadingAnimPanel;
	public GameObject instructionPanel;

	public static bool buildFinished;

	/// <summary>
	/// All lookups run before any SetActive(false), because GameObject.Find skips inactive objects.
	/// </summary>
	void Start ()
	{
		elementPanel = GameObject.Find ("ScrollView");
		savePanel = GameObject.Find ("SavePanel");
		loadPanel = GameObject.Find ("LoadPanel");
		fire = GameObject.Find ("bonba");
		cannon = GameObject.Find ("Cylinder");
		buildingListPanel = GameObject.Find ("Building List");
		loadingAnimPanel = GameObject.Find ("LoadingAnimPanel2");

		savePanel.SetActive (false);
		loadPanel.SetActive (false);
		fire.SetActive (false);
		cannon.SetActive(false);
		buildFinished = false;
		buildingListPanel.SetActive (false);
		loadingAnimPanel.SetActive (false);

		// PlayerPrefs.GetInt returns 0 for an unset key, so the instructions show until
		// instructionPanelPref.setPref stores 1.
		if (PlayerPrefs.GetInt ("dontShowisTrue") == 1) {
			instructionPanel.SetActive (false);
		}
	}
	
	void Update ()
	{}

}
