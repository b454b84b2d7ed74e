/*
 * Tags the first piece found as notPlaced as placed, fixing it where cubePos last moved it; does
 * nothing if there is no such piece.
 */
using UnityEngine;

public class placeCube : MonoBehaviour {
	
	GameObject currentCube;

	void Start () {

	}

	void Update () {
	
	}

	public void place()
	{
		if (currentCube = GameObject.FindGameObjectWithTag ("notPlaced")) {
			currentCube.tag = "placed";
		}
	}
}
