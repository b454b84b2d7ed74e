using UnityEngine;

public class movement2 : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Turns only while a finger is down; rotation scales with the touch's screen position.
        if (Input.touchCount > 0)
            transform.Rotate(Input.GetTouch(0).position.x * Time.deltaTime * 1, Input.GetTouch(0).position.y * Time.deltaTime * 1,0);
	}
}
