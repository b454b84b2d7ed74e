/*
 * Quits the application when Escape is held, or when QuitFromGame is called, for example from a UI
 * button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Quit1 : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(Quit());
    }

    IEnumerator Quit()
    {
        // This waits frame by frame without polling in Update and ends the coroutine once Escape
        // is held.
        yield return new WaitUntil(() => Input.GetKey(KeyCode.Escape));
        Application.Quit();
    }

    public void QuitFromGame()
    {
        Application.Quit();
    }
}
