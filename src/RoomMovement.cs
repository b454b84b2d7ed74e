using UnityEngine;

public class RoomMovement : MonoBehaviour
{
    public float rotateSpeed = .2f;
    private float deviceXValue = 0;

    void Update()
    {
        //If the X value changes, rotate. ignore changes on the Z axis
        if (deviceXValue != -Input.acceleration.x)
        {
            // Sets an absolute angle rather than adding to it; at x tilt 0.3 the object rolls to
            // -30 degrees.
            transform.rotation = Quaternion.Euler(0, 0, -Input.acceleration.x * 100);

        }



        deviceXValue = -Input.acceleration.x;
    }
}
