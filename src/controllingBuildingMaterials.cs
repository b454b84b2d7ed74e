/*
 * Lets the player pick and drag building pieces until BuildMaterials.buildingFinished is set.
 */
using UnityEngine;

public class controllingBuildingMaterials : MonoBehaviour {
	
	private RaycastHit hit; 
	private MeshRenderer rend;

	void Start () {
	
	}

	void Update () {
	
	}
	
	void OnMouseDown(){
		if(BuildMaterials.buildingFinished == false){
		Ray ray =Camera.main.ScreenPointToRay(Input.mousePosition);
		// The ray retags the collider it hits, but the "selected" material goes on this object's
		// own renderer.
		if (Physics.Raycast(ray, out hit)&& hit.collider.gameObject.tag == "Unselected") { 
			hit.collider.gameObject.tag = "Selected";
			rend = gameObject.GetComponent<MeshRenderer>();
			rend.material = Resources.Load ("selected", typeof(Material)) as Material;
		}
	}
		
}
	
	void OnMouseDrag(){	
		if(BuildMaterials.buildingFinished == false){
		// The object's current depth from the camera is kept, so dragging moves it only in the
		// screen plane under the cursor.
		float distance_to_screen = Camera.main.WorldToScreenPoint(gameObject.transform.position).z;
		transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance_to_screen));
	}
		
	}

}
