/*
 * Orbits the menu camera slowly around a central object while keeping it facing that object.
 */
using UnityEngine;

public class MenuCameraAnimation : MonoBehaviour {
    [SerializeField]
    private GameObject m_centerOfTheWorld;
    [SerializeField]
    private Camera m_cam;


    void Update()
    {
        m_cam.transform.LookAt(m_centerOfTheWorld.transform);
        // The camera circles the world up axis at 5 degrees per second, so one full turn takes 72
        // seconds.
        m_cam.transform.RotateAround(m_centerOfTheWorld.transform.position, Vector3.up, Time.deltaTime * 5);
    }

}
