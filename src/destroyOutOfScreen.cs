/*
 * Every half second, destroys the object once it has fallen below y -5.
 */
using UnityEngine;

public class destroyOutOfScreen : MonoBehaviour {
	

	void Start () {
		InvokeRepeating ("DestroyWhenOutOfScene", 0, 0.5f);
	}
	
	void Update () {
	}
	
	void DestroyWhenOutOfScene() {
		if(gameObject.transform.position.y < -5) {
			Destroy(gameObject);
		}
	}
}
