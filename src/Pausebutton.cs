using UnityEngine;

public class PauseButton : MonoBehaviour
{
    /// <summary>
    /// Static, so it would carry over between scenes; Awake clears it.
    /// </summary>
    public static bool PauseActive = false;

    /// <summary>
    /// The level's own time scale, kept when pausing so that resuming goes back to it.
    /// </summary>
    public static float resumeTimeScale = 1;

    void Awake()
    {
        PauseActive = false;
        resumeTimeScale = 1;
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
                resumeTimeScale = Time.timeScale;
                Time.timeScale = 0;
            }
            else if (PauseActive)
            {
                Time.timeScale = resumeTimeScale;
                PauseActive = false;
            }
        }
    }
}
