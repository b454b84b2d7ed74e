/*
 * Drives a snow effect through global shader properties and lets the player toggle it. SnowAm
 * pushes its settings to all shaders, and keys 1 and 2 adjust the amount. SnowDeactivatorButton
 * keeps the on/off state in a static field seeded from the saved "snowing" flag and saves each
 * toggle.
 */
using UnityEngine;

public class SnowAm : MonoBehaviour
{
    public Texture2D SnowTexture;
    public float SnowAmount = 0.6f;
    public float SnowStartHeight = 100.0f;
    public float snowShininess = 0.15f;

    // Use this for initialization
    void Start()
    {
        if (SnowTexture) Shader.SetGlobalTexture("_SnowTexture", SnowTexture);
        Shader.SetGlobalFloat("_snowShininess", snowShininess);

        Shader.SetGlobalFloat("_SnowAmount", SnowAmount);
        Shader.SetGlobalFloat("_SnowStartHeight", SnowStartHeight);
    }

    // Update is called once per frame
    void Update()
    {
        
        // Resent each frame so that key changes reach the shaders; the change shows one frame
        // late, because the keys are read after this.
        Shader.SetGlobalFloat("_SnowAmount", SnowAmount);
        Shader.SetGlobalFloat("_SnowStartHeight", SnowStartHeight);

        // Each held frame moves the amount by 0.025, so from 0.6, holding 1 takes about 23 frames
        // to reach the lower guard. The guards keep the amount roughly between 0 and 1.
        if (Input.GetKey("1") && SnowAmount > 0.025f)
        {
            SnowAmount -= 0.025f;
        }
        if (Input.GetKey("2") && SnowAmount < 0.975f)
        {
            SnowAmount += 0.025f;
        }

        Debug.Log(SnowAmount);

    }

}

public class SnowDeactivatorButton : MonoBehaviour
{

    public static bool snowActive;
    private bool objectiveComplete;

    void Start()
    {
        transform.position = new Vector3(0.85f, 10.0f);
        objectiveComplete = false;

        // GetInt yields 0 for a missing key, so snow starts off when no flag has been saved.
        // Values other than 0 or 1 leave the static unchanged.
        if (PlayerPrefs.GetInt("snowing") == 0)
           {
            snowActive = false;
        }
        if (PlayerPrefs.GetInt("snowing") == 1)
        {
            snowActive = true;
        }

    }

    void Update()
    {
        if (PauseButton.PauseActive)
        {
            transform.position = new Vector3(0.85f, 0.55f);
        }

        else
        {
            transform.position = new Vector3(0.85f, 10.0f);
        }

        if (PlayerPrefs.GetInt("snowing") == 0 && !objectiveComplete)
        {
            GameObject snow2 = GameObject.Find("Snow_WithSplash_Legacy_Prefab");
            snow2.SetActive(false);

            objectiveComplete = true;
        }

    }

    private void OnMouseDown()
    {

        GameObject snow = GameObject.Find("Snow_WithSplash_Legacy_Prefab");

        if (snowActive)
        {
            snow.SetActive(false);
            snowActive = false;
            PlayerPrefs.SetInt("snowing", 0);
        }

        else if (!snowActive)
        {
            // GameObject.Find skips inactive objects, so the hidden snow can't be found by name.
            // It is re-enabled through SnowingObject's children instead.
            GameObject obj = GameObject.Find("SnowingObject");

            PlayerPrefs.SetInt("snowing", 1);

            foreach (Transform child in obj.transform)
            {
                child.gameObject.SetActive(true);
            }

            snowActive = true;
            Debug.Log("this shit works");

        }

    }

}
