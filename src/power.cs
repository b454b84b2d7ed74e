using UnityEngine;

public class power : MonoBehaviour {
    
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        // Refreshed every frame from the static bomb.speed.
        GetComponent<GUIText>().text = "Power: " + bomb.speed.ToString();    
    }
}
