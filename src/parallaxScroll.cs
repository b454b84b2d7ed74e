/*
 * Scrolls the material's texture sideways at 0.2 texture widths per second of game time.
 */
using UnityEngine;

public class parallaxScroll : MonoBehaviour {

	public Material mat;
	
	private float speed = 0.2f;
	
	void FixedUpdate() {
		mat.mainTextureOffset = new Vector2(Time.time * speed, 0);

	}
}
