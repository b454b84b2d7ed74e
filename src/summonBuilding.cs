/*
 * Builds two blocks of physics cubes at start. Every cube is a unit primitive given a Rigidbody
 * and placed at integer coordinates, so neighbours touch and rest on each other under gravity.
 * Update only logs left clicks.
 */
using UnityEngine;

public class summonBuilding : MonoBehaviour {

	// Use this for initialization
	void Start () {

        //one building

        for (int y = 0; y < 12; y++)
        {
            // A 5 by 5 footprint (x 10 to 14, z 5 to 9) across 12 layers gives 300 cubes.
            for (int x = 10; x < 15; x++)
            {
                for (int z = 5; z < 10; z++)
                {
                    GameObject block = GameObject.CreatePrimitive(PrimitiveType.Cube);

                    block.AddComponent<Rigidbody>();

                    block.transform.position = new Vector3(x, y, z);

                }
            }
        }

        //second building

        for (int y = 0; y < 10; y++)
        {
            // A 5 by 5 footprint (x 20 to 24, z 15 to 19) across 10 layers gives 250 cubes.
            for (int x = 20; x < 25; x++)
            {
                for (int z = 15; z < 20; z++)
                {
                    GameObject block = GameObject.CreatePrimitive(PrimitiveType.Cube);

                    block.AddComponent<Rigidbody>();

                    block.transform.position = new Vector3(x, y, z);

                }
            }
        }


    }

    // Update is called once per frame
    void Update () {

        if (Input.GetMouseButtonDown(0))
        {
            Debug.Log("Pressed left click.");
        }


    }
}
