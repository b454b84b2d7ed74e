using UnityEngine;

/// <summary>
/// Moves the menu ball sideways by device tilt and with keyboard axes.
/// </summary>
public class MenuBallMovement : MonoBehaviour {

    private	Transform _t; //A reference to our transform
	
	public float playerSpeed = 10.0f;

	// Use this for initialization
	void Start () {
		_t = transform;
	}
	
	// Update is called once per frame
	void Update () {

		//Accelerometer-----
		Vector3 dir = Input.acceleration;
		float moveHorizontal = dir.x ;
		
		
		
		// At tilt x 0.2 and playerSpeed 10, the ball moves 0.2 * 5 * 10 = 10 units per second.
		_t.position = new Vector3 (_t.position.x + moveHorizontal*5*playerSpeed *Time.deltaTime, _t.position.y, _t.position.z);
		
         
		
		
        //Keyboard--
        //Input.GetAxis() is used to get the user's input
        //You can furthor set it on Unity. (Edit, Project Settings, Input)
        transform.Translate(Vector3.up * Input.GetAxis("LEFT") * playerSpeed * Time.deltaTime);
        // The "LEFT" and "RIGHT" axes must exist in the Input Manager, or GetAxis throws.
        transform.Translate(Vector3.down * Input.GetAxis("RIGHT") * playerSpeed * Time.deltaTime);
	}
}
