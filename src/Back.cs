/*
 * Waits until Escape is held, then destroys the static banner that Airpush.Start creates, so that
 * banner must already exist, and loads the menu scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
    using UnityEngine.SceneManagement;

public class Back : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(GoBack());
    }

    private IEnumerator GoBack(){
        yield return new WaitUntil(() => Input.GetKey(KeyCode.Escape));
        Airpush.bannerView.Destroy();
        SceneManager.LoadScene("Menu1final3");
    }

}
