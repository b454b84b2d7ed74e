/*
 * Clicking this object's collider destroys both banner ads and then loads the build scene.
 */
using UnityEngine;

public class build : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
	void OnMouseDown () {
		uiObject.bannerView.Destroy ();
		Airpush.bannerView.Destroy ();
		Application.LoadLevel ("Build Scene");
	}
}
