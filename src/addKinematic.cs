/*
 * After a 0.1 second wait from start, sets the attached Rigidbody to non-kinematic so physics
 * moves it; the object needs a Rigidbody.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class addKinematic : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(DisableKinematic());
    }

    private IEnumerator DisableKinematic()
    {
        yield return new WaitForSeconds(0.1f);
        GetComponent<Rigidbody>().isKinematic = false;
        StopCoroutine(DisableKinematic());
    }
}
