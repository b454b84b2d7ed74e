/*
 * Rotates the object as the first finger drags: vertical drag turns it about x, with the sign
 * flipped, and horizontal drag turns it about y.
 */
using UnityEngine;

public class newMovementScript : MonoBehaviour
{


	public float horizontalSpeed = 2.0f;
	public float verticalSpeed = 2.0F;
	public float speed = 7f;

	void Update()
	{
		if (Input.touchCount > 0) {
						if (Input.GetTouch (0).phase == TouchPhase.Moved) {
								Vector2 touchDeltaPosition = Input.GetTouch (0).deltaPosition;
								// For example, a 10-pixel drag to the right at 60 fps turns it
								// about 10 * 7 / 60 ≈ 1.17 degrees.
								transform.Rotate (-touchDeltaPosition.y * speed * Time.deltaTime, touchDeltaPosition.x * speed * Time.deltaTime, 0);
						}

				}

	}

}
