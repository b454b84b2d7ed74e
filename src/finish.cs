/*
 * Ends building on the first call. It hides the grid planes, gives each placed piece a Rigidbody
 * so physics takes over, hides the Place object and the element panel, and shows the cannon and
 * fire. Later calls do nothing.
 */
using UnityEngine;

public class finish : MonoBehaviour {


	GameObject[] cubes;
	GameObject[] planes;

	void Start () {

	}
	
	void Update () {
	
	}

	public void finishLevel()
	{
		if (!UIHandler.buildFinished) {
			cubes = GameObject.FindGameObjectsWithTag ("placed");
			planes = GameObject.FindGameObjectsWithTag ("fundamental");
			
			// The loop runs 11 squared times, which matches the grid that cellBG builds.
			for (int i = 0; i < Mathf.Pow (cellBG.cellNumber, 2); i++) {
				planes [i].SetActive (false);
			}
			
			for (int i = 0; i < cubes.Length; i++) {
				cubes [i].AddComponent <Rigidbody> ();
			}
			
			GameObject.Find ("Place").SetActive (false);
			UIHandler.cannon.SetActive (true);			
			UIHandler.fire.SetActive (true);
			UIHandler.buildFinished = true;
			UIHandler.elementPanel.SetActive(false);

		}
	}
}
