/*
 * Shows the return-to-menu button only while the game is paused, and loads the menu scene when it
 * is clicked.
 */
using UnityEngine;

public class ReturnToMenuButton : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
        if (PauseButton.PauseActive)
        {
            transform.position = new Vector3(0.46f, 0.17f);
        }

        if (!PauseButton.PauseActive)
        {
            // A y of 10 puts the button far outside the 0 to 1 range that the paused position
            // uses, so it cannot be seen.
            transform.position = new Vector3(0.46f, 10);
        }

    }

    void OnMouseDown()
    {

        Application.LoadLevel("Menu1final2");

        // The flag is static, so it must be cleared here or the menu would still see the game as
        // paused.
        PauseButton.PauseActive = false;
    }
}
