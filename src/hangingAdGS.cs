using UnityEngine;

/// <summary>
/// Opens this game's store page when a tap's ray hits this object's collider.
/// </summary>
public class hangingAdGS : MonoBehaviour {

	Ray ray;
	RaycastHit hit;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Camera.main requires a camera tagged MainCamera in the scene.
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit) && hit.collider.gameObject == gameObject) {
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.jalrolix.gravityspace");
		}
	}
}
