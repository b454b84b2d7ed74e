using UnityEngine;

public class levelLogic : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// pointsystem.point is static, so this keeps logging every frame once 100 is reached.
		if (pointsystem.point >= 100) {
			Debug.Log("more than 100");
		}
	}
}
