/*
 * Fixes every piece tagged notPlaced as placed, then spawns a cube at (0, 2, 0) unless building is
 * finished.
 */
using UnityEngine;

public class createCube : MonoBehaviour {
	
	GameObject[] cubes;

	void Start () {

	}
	
	void Update () {
	
	}

	public void cube()
	{
		cubes = GameObject.FindGameObjectsWithTag ("notPlaced");
		for(int i = 0; i < cubes.Length ; i++)
		{
			cubes[i].tag = "placed";
		}

		if (!UIHandler.buildFinished) {
			Instantiate (Resources.Load ("cube"), new Vector3 (0, 2, 0), Quaternion.identity);
		}


	}



}
