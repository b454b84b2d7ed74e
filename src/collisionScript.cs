using UnityEngine;

public class collisionScript : MonoBehaviour {
	
	public AudioClip buildingCollapseAudio;
	public GameObject cell;

	/// <summary>
	/// Every collision plays the collapse clip and destroys the root-level object named Cube_cell.
	/// </summary>
	void OnCollisionEnter(Collision hit){
		
		GetComponent<AudioSource>().PlayOneShot (buildingCollapseAudio);
		cell = GameObject.Find ("/Cube_cell");
		Destroy (cell);
	}
}
