using UnityEngine;

public class TimeScale : MonoBehaviour {

	// Use this for initialization
	void Start () {

        // Time.timeScale carries over between scene loads, so this scene sets it back to 1.
        Time.timeScale = 1f;

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
