/*
 * Spawns 121 "cell" prefabs in an 11 by 11 grid, spaced 1 apart along x and 1.15 apart along z.
 */
using UnityEngine;

public class cellBG : MonoBehaviour {
	
	public static int cellNumber = 11;
	
	void Start () {

		for(int i = 0; i < cellNumber; i++)
		{
			for(int j = 0; j < cellNumber; j++)
			{
				Instantiate(Resources.Load("cell"),new Vector3(-4.405f + i*1f, 0f, -4.295f + j*1.15f), Quaternion.identity);
			}
		}
	}
	
	
	void Update () {

	}
}
