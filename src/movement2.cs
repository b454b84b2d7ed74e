using UnityEngine;

public class movement2 : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Needs at least one touch each frame, since GetTouch(0) throws otherwise; rotation scales
        // with the touch's screen position.
        transform.Rotate(Input.GetTouch(0).position.x * Time.deltaTime * 1, Input.GetTouch(0).position.y * Time.deltaTime * 1,0);
	}
}
