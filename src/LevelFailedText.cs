/*
 * Shows a level-failed message once the level is lost. One random value drawn at start picks which
 * message appears, and the text then slides down into place.
 */
using UnityEngine;

public class LevelFailedText : MonoBehaviour {

    float changeTextRandom;
    float textMoveSpeed = 1;

	// Use this for initialization
	void Start () {
        // This is drawn once per scene, so the chosen message stays the same on every frame after
        // the loss.
        changeTextRandom = Random.Range(0f, 1f);
        transform.position = new Vector3(0.41f, 1.4f, 0);
	}
	
	// Update is called once per frame
	void Update () {
        if (score.bolumKaybedildi)
        {
            
            


            // The branches split the 0 to 1 range into quarters; for example, 0.6 fails the first
            // two tests and gives "Not Good Enough".
            if (changeTextRandom < 0.25f)
            {
                GetComponent<GUIText>().text = "Out of Balls";
            }else if (changeTextRandom < 0.5f)
            {
                GetComponent<GUIText>().text = "Try Again";
            }else if (changeTextRandom < 0.75f)
            {
                GetComponent<GUIText>().text = "Not Good Enough";
            }else if(changeTextRandom < 1.1f){
                GetComponent<GUIText>().text = "You can do better";
            }else{
                GetComponent<GUIText>().text = "Level Incomplete";
            }
            LowerFailedText();
        }
	}

    private void LowerFailedText()
    {
        // Starting from the y of 1.4 set in Start, at one unit per second the text stops near y =
        // 1 after about 0.4 seconds.
        if(transform.position.y > 1)
        {
            transform.Translate(Vector3.down * Time.deltaTime * textMoveSpeed);
        }

    }
}
