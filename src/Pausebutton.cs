using UnityEngine;

public class PauseButton : MonoBehaviour
{
    /// <summary>
    /// Static, so it would carry over between scenes; Awake clears it.
    /// </summary>
    public static bool PauseActive = false;

    void Awake()
    {
        PauseActive = false;
    }

    void Start()
    {
        // Time.timeScale persists across scene loads, so a scene left while paused would start
        // frozen without this.
        Time.timeScale = 1;
    }

    public void PauseAndPlay()
    {
        // Pausing is ignored once the level is finished or lost.
        if (!score.bolumBitti && !score.bolumKaybedildi)
        {
            if (!PauseActive)
            {
                PauseActive = true;
                Time.timeScale = 0;
            }
            else if (PauseActive)
            {
                Time.timeScale = 1;
                PauseActive = false;
            }
        }
    }
}
