using UnityEngine;

public class textOptimiser : MonoBehaviour {

	// Use this for initialization
	void Start () {

        // Set once at start; nothing in this script moves it later.
        transform.position = new Vector3(0.4f, 1f, 1f);
    }
	
	// Update is called once per frame
	void Update () {

    }
}
