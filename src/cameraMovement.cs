/*
 * Moves the camera while an on-screen direction button is held. The Press methods store one button
 * state, ReleaseControlButton clears it, and Update applies the stored move every frame until
 * then. Left and right orbit around the target point; up and down move the camera between fixed
 * heights above the land and below the target.
 */
using UnityEngine;
using UnityEngine.UI;

public class cameraMovement : MonoBehaviour {
	
	public GameObject target;
	public GameObject land;
	public GameObject cam;
	
	float playerSpeed = 8;
	Vector3 point;
	
	public enum BUTTON_STATE {
		BUTTONS_RELEASED,
		LEFT_BUTTON_PRESSED,
		RIGHT_BUTTON_PRESSED,
		UP_BUTTON_PRESSED,
		DOWN_BUTTON_PRESSED
	};

	private BUTTON_STATE pressedButton;

	private float playerVerticalSpeed = 4f;
	
	
	
	void Awake() {
		if ( target == null ) {
			target = GameObject.Find ("Target");
		}
		
		if ( land == null ) {
			land = GameObject.Find ("Land");
		}
		
		if ( cam == null ) {
			cam = GameObject.Find ("Main Camera");
		}
	}
	
	
	void Start () {
		// The orbit centre is captured only once, so if Target moves later the camera keeps
		// circling the old point.
		point = target.transform.position;
		cam.transform.LookAt (point);
	}
	
	
	void Update () {

		switch (pressedButton) {
		case BUTTON_STATE.LEFT_BUTTON_PRESSED:
			goLeft();
			break;
		case BUTTON_STATE.RIGHT_BUTTON_PRESSED:
			goRight();
			break;
		case BUTTON_STATE.UP_BUTTON_PRESSED:
			goUp ();
			break;
		case BUTTON_STATE.DOWN_BUTTON_PRESSED:
			goDown ();
			break;
		}
	
	}//updateclosed

	void goLeft () {
		// The orbit speed is 8 times 4, which is 32 degrees per second. goRight uses the downward
		// axis to turn the other way.
		cam.transform.RotateAround(point, new Vector3(0, 1, 0), Time.deltaTime * playerSpeed * 4f);
	}

	void goRight () {
		cam.transform.RotateAround(point, new Vector3(0, -1, 0), Time.deltaTime * playerSpeed * 4f);
	}
	
	void goUp () {

		// The height bound is checked before moving, so the camera can end up one frame's step (4
		// units per second times deltaTime) beyond the limit; goDown's limit at land height plus 1
		// works the same way. Translate moves along the camera's own up axis, not the world's.
		if(cam.transform.position.y < target.transform.position.y + 7){
			cam.transform.Translate (0, playerVerticalSpeed * Time.deltaTime, 0);
		}

	}

	void goDown (){

		if(cam.transform.position.y > land.transform.position.y + 1){
			cam.transform.Translate (0, -playerVerticalSpeed * Time.deltaTime, 0);
		}
	}


	public void PressLeft() {
		pressedButton = BUTTON_STATE.LEFT_BUTTON_PRESSED;
	}

	public void PressRight() {
		pressedButton = BUTTON_STATE.RIGHT_BUTTON_PRESSED;
	}

	public void PressUp() {
		pressedButton = BUTTON_STATE.UP_BUTTON_PRESSED;
	}

	public void PressDown() {
		pressedButton = BUTTON_STATE.DOWN_BUTTON_PRESSED;
	}

	public void ReleaseControlButton() {
		pressedButton = BUTTON_STATE.BUTTONS_RELEASED;
	}

	void reset() {
		pointsystem.point = 0;
		Application.LoadLevel("level1");
	}
	
	void previousLevel() {
		pointsystem.point = 0;
		// These methods load the build index one below or one above the current scene, after
		// zeroing the points.
		Application.LoadLevel(Application.loadedLevel - 1);
	}

	void nextLevel() {
		pointsystem.point = 0;
		Application.LoadLevel(Application.loadedLevel + 1);
	}

}// cameraMovement closed
