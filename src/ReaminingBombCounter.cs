/*
 * Shows the shared remaining-ball count in a UI text, refreshing it ten times a second.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReaminingBombCounter : MonoBehaviour
{
    public Text remainingBallsText;
    /// <summary>
    /// This is static, so every counter shares it, and this class never resets it when a scene
    /// loads.
    /// </summary>
    public static int remainingBalls = 25;

    public void Start()
    {
        InvokeRepeating("UpdateText", 0.0f, 0.10f);
    }

    public void UpdateText()
    {
        remainingBallsText.text = "Remaining Balls: " + remainingBalls.ToString();
    }
}
