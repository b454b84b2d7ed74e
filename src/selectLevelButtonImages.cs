using UnityEngine;

public class selectLevelButtonImages : MonoBehaviour {
    public Texture lockimage;

	// Use this for initialization
	void Start () {

        // Levels 2 to 25 show the lock texture while their saved flag reads 0, which includes a
        // missing key.
        for (int i = 2; i < 26; i++)
        {
            if (PlayerPrefs.GetInt("Level" + i.ToString()) == 0)
            {
                GameObject.Find("Level" + i.ToString()).GetComponent<GUITexture>().texture = lockimage;
            }
        }

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
