using UnityEngine;

public class EndGameNextLevel : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Y = 10 parks the button off screen until the level is completed.
		transform.position = new Vector3(0.48f, 10.0f);
	}
	
	// Update is called once per frame
	void Update () {
		// Not shown on Level25, which has no following scene.
		if(Application.loadedLevelName != "Level25" && score.bolumTamamenBitti == true){
			transform.position = new Vector3(0.46f, 0.614f);
		}
	}
	
	void OnMouseDown() {
		Application.LoadLevel(Application.loadedLevel + 1);
	}
	
}
