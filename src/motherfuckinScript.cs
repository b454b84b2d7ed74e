/*
 * Pans the Kamera transform while fingers touch one of two 200-pixel squares at the bottom-left of
 * the screen.
 */
using UnityEngine;

public class motherfuckinScript : MonoBehaviour {
	public  Transform Kamera;

	public Texture sol;
	
	public Texture sag;

	int playerSpeed=10;
	
	
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
		// This square covers x 200 to 400 and moves the camera right; the one below covers x 0 to
		// 200 and moves it left.
		Rect leftSystem = new Rect(200, Screen.height - 200, 200, 200);
		
		Rect rightSystem = new Rect(0,Screen.height - 200,200,200);

		foreach(Touch touch2 in Input.touches){
			Vector2 pos = touch2.position;
			// Touch y counts up from the bottom, but Rect y counts down from the top, so it is
			// flipped before the checks.
			pos.y = Screen.height - pos.y;
			if(leftSystem.Contains(pos))
			{	
				
				// The move is applied once per touch, so two fingers in the same square move the
				// camera twice as fast.
				Kamera.Translate(Vector3.right * playerSpeed * Time.deltaTime);
				
				
			}
			if(rightSystem.Contains(pos))
			{
				
				Kamera.Translate(Vector3.left* playerSpeed * Time.deltaTime);
				
				
				
			}
		}
		
		
	}
	
	
	
	
	
	
	
	
	
	
}
