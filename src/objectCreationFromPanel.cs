/*
 * Spawns building pieces for panel buttons. Each call first retags every notPlaced piece as
 * placed, then, unless building is finished, creates a new piece at (0, 2, 0). The named helpers
 * pass a prefab name to objectCreate.
 */
using UnityEngine;

public class objectCreationFromPanel : MonoBehaviour {

	GameObject[] cubes;

	void Start () {
	
	}
	
	void Update () {

	}

	/// <summary>
	/// The name must match a prefab under Resources for there to be anything to instantiate.
	/// </summary>
	public void objectCreate (string name) {

		cubes = GameObject.FindGameObjectsWithTag ("notPlaced");
		for(int i = 0; i < cubes.Length ; i++)
		{
			cubes[i].tag = "placed";
		}

		if (!UIHandler.buildFinished) {

			Instantiate (Resources.Load (name),new Vector3 (0, (float) 2.0f , 0), Quaternion.identity);

		}


	}

	public void createTriangle () {

		cubes = GameObject.FindGameObjectsWithTag ("notPlaced");
		for(int i = 0; i < cubes.Length ; i++)
		{
			cubes[i].tag = "placed";
		}

		if (!UIHandler.buildFinished) {

			// Only the triangle is created here instead of through objectCreate: it is turned 270
			// degrees about x and given a fixed scale in place of the prefab's own.
			GameObject gameObject = Instantiate (Resources.Load ("Triangle"), new Vector3 (0.0f, 2.0f, 0), Quaternion.Euler (270.0f, 0, 0)) as GameObject;
			gameObject.transform.localScale = new Vector3 (0.714f, 1.4375f, 0.833f);
		}
	}

	public void createTriangleLong () {
		objectCreate ("TriangleLong");
	}

	public void createRectangle () {
		objectCreate ("Rectangle");
	}

	public void createCylinder () {
		objectCreate ("Cylinder");
	}

	public void createCylinderLong () {
		objectCreate ("CylinderLong");
	}



}
