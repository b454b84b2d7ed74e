using UnityEngine;

/// <summary>
/// Gives this object physics only when it is struck by an object named "Sphere".
/// </summary>
public class kirilma : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision hit)
	{
		if (hit.gameObject.name == "Sphere") {
			ContactPoint contact = hit.contacts[0];
			Vector3 pos = contact.point;
			// Adding a Rigidbody hands the object over to gravity and collisions from this point
			// on.
			Rigidbody rigid=transform.gameObject.AddComponent<Rigidbody>();
			Debug.Log(pos);
			
			
			


		}

	}
}
