/*
 * Adds 42 points to the shared static score the first time each building element is hit by an
 * object that is not one.
 */
using UnityEngine;

public class pointsystem : MonoBehaviour {
	public static int point = 0;


	void OnCollisionEnter(Collision col) {
        if (col.gameObject.tag == "buildingelement" && gameObject.tag != "buildingelement") {
            // Retagging stops the same element from scoring again on later collisions.
            col.gameObject.tag = "fallenObject";
            point += 42;
		}
		
	}
	
}
