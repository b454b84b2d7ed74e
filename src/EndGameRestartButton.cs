/*
 * Parks a clickable world object at y 10, off screen, and each frame moves it into view when the
 * level is won, lost, or paused. Clicking it reloads the current scene.
 */
using UnityEngine;

public class EndGameRestartButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		transform.position = new Vector3(0.48f, 10.0f);
	}
	
	// Update is called once per frame
	void Update () {
		if(score.bolumTamamenBitti){
			transform.position = new Vector3(0.46f, 0.4f);
		}

		if(score.bolumKaybedildi == true){
			transform.position = new Vector3(0.46f, 0.5f);
		}

		// The checks run in order, so when several states hold, the last one to match sets the
		// position.
		if(PauseButton.PauseActive == true){
			transform.position = new Vector3(0.46f, 0.4f);
		}

		
		// The button is hidden again only when none of pause, loss, or score.bolumBitti hold.
		if(PauseButton.PauseActive == false && score.bolumKaybedildi == false && score.bolumBitti == false){
			transform.position = new Vector3(0.48f, 10.0f);
		}
	}
	
		void OnMouseDown() {
		Application.LoadLevel(Application.loadedLevelName);
	}
}
