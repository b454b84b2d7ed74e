/*
 * Draws a debug line from the camera to whatever the mouse ray hits within 100 units.
 */
using UnityEngine;

public class rayCast : MonoBehaviour
{
	void Start ()
	{}
	
	void Update ()
	{	
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;
		
		if (Physics.Raycast(ray, out hit, 100.0f)) {
			Debug.DrawLine (ray.origin, hit.point);
		}
	}
}
