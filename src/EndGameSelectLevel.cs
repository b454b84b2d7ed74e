using UnityEngine;

public class EndGameSelectLevel : MonoBehaviour {

	// Use this for initialization
	void Start () {
		transform.position = new Vector3(0.48f, 10.0f);
	}
	
	// Update is called once per frame
	void Update () {
		// Stays at its end-of-level position; nothing in this script moves it back off screen.
		if(score.bolumTamamenBitti){
			transform.position = new Vector3(0.46f, 0.17f);
		}

		if(score.bolumKaybedildi == true){
			transform.position = new Vector3(0.46f, 0.25f);
		}
	}
		
	void OnMouseDown() {
		Application.LoadLevel("SelectLevel");
	}
}
