/*
 * Gates a level-select button on a saved flag. Awake unlocks the button when the PlayerPrefs key
 * named after the level holds 1, and otherwise leaves the lock as it was set in the scene. Each
 * click loads the scene of that same name.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour
{
    [SerializeField] private Button m_button;
    [SerializeField] private string m_levelName;
    [SerializeField] private Image m_lockImage;

    private Texture lockimage;
    private bool levelisavailabletoplay = true;
    private float timeUntilDissapperance = 3f;

    private void Awake()
    {
        if (PlayerPrefs.HasKey(m_levelName) && PlayerPrefs.GetInt(m_levelName) == 1)
        {
            m_lockImage.gameObject.SetActive(false);
            m_button.interactable = true;
        }
    }

    private void OnEnable()
    {
        m_button.onClick.AddListener(LoadLevel);
    }

    private void OnDisable()
    {
        // Removes every listener added from script, not just LoadLevel, so OnEnable can add
        // LoadLevel again without doubling it.
        m_button.onClick.RemoveAllListeners();
    }

    private void LoadLevel()
    {
        SceneManager.LoadScene(m_levelName);
    }

}
