/*
 * Draws the "crosshairdot" texture centered and scaled by crosshairScale. It is hidden while
 * Time.timeScale is 0, as when the game is paused.
 */
using UnityEngine;

public class Crosshair : MonoBehaviour {
	
	private Texture2D crosshairTexture;
	public float crosshairScale = 0.6f;

	void Start () {
		crosshairTexture = Resources.Load("crosshairdot", typeof(Texture2D)) as Texture2D;
	}
	
	void Update(){
	}

	void OnGUI () {
		if(Time.timeScale != 0) {
			// With a 64-pixel texture at scale 0.6, the drawn size is 38.4 pixels, and on a
			// 1024-wide screen x is (1024 - 38.4) / 2 = 492.8.
			GUI.DrawTexture(new Rect((Screen.width - crosshairTexture.width * crosshairScale) / 2, (Screen.height - crosshairTexture.height * crosshairScale) / 2, crosshairTexture.width * crosshairScale, crosshairTexture.height * crosshairScale), crosshairTexture);
		}
	}
}
