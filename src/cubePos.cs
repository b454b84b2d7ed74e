/*
 * Makes a piece follow the mouse until it is tagged placed: each frame a ray from the mouse snaps
 * it onto a grid cell or on top of a placed piece. Start picks one of the materials named 1 to 3
 * at random, because Random.Range with ints leaves out 4.
 */
using UnityEngine;
using System.Collections.Generic;

public class cubePos : MonoBehaviour {
	
	Ray ray;
	RaycastHit hit;
	public static List<Vector3> positions;

	void Start () {
		gameObject.GetComponent<MeshRenderer> ().material =  Resources.Load(Random.Range(1,4).ToString() , typeof(Material)) as Material;
	}
	
	void Update () {

		ray = Camera.main.ScreenPointToRay (Input.mousePosition);

		if (Physics.Raycast (ray, out hit)) {
			 
			if (hit.collider.name == "cell(Clone)" && gameObject.tag == "notPlaced") 
			{
				// Lifting by half the piece's height puts its base at the cell's centre height, so
				// a piece of height 2 over a cell at y 0 ends up at y 1.
				gameObject.transform.position = new Vector3(hit.collider.gameObject.transform.position.x ,
				                                          hit.collider.gameObject.transform.position.y + gameObject.transform.localScale.y / 2 ,
				                                          hit.collider.gameObject.transform.position.z);
			}
			else if (hit.collider.gameObject.tag == "placed" 
			       && gameObject.tag == "notPlaced" 
			       && hit.collider.gameObject != gameObject) 
			{
				// Over a placed piece it rises by its own full height, which rests exactly on top
				// when both pieces are the same height: a unit cube over one at y 0.5 goes to 1.5.
				gameObject.transform.position = new Vector3(hit.collider.gameObject.transform.position.x ,
				                                          hit.collider.gameObject.transform.position.y + gameObject.transform.localScale.y ,
				                                          hit.collider.gameObject.transform.position.z);
			}

		}

	}
}
