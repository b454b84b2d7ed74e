/*
 * Shows a saved score for each level in a two-column IMGUI panel after the object is clicked,
 * until Close is pressed. Scores come from PlayerPrefs keys like "Level7score", and a key never
 * set reads as 0.
 */
using UnityEngine;

public class menuButtonScore : MonoBehaviour {

	public bool showScores;
	int totalScore;
	int levelCounter;

	public GUIStyle mySexyGui;
	float setMyTextSizeTo = 1f;

	int numberOfLevels = 25;


	public  Rect scoreShowingRect = new Rect (Screen.width / 2,50, 600, 600);

	void additionOfScores()
	{
		totalScore = 0;
		levelCounter = 0;

		// The loop runs for counters 0 through 25 (26 passes), so it also adds a key
		// "Level0score".
		while (levelCounter < numberOfLevels + 1) {
			totalScore += PlayerPrefs.GetInt ("Level" + levelCounter.ToString () + "score");
			levelCounter++;
		}
	}




	// Use this for initialization
	void Start () {




		// The size scales with screen height; for example, a 1800-pixel screen gives 1800 / 900 *
		// 118 = 236.
		setMyTextSizeTo = Screen.height / 900f * 118f;


		additionOfScores ();


	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{
		showScores = true;
	}

	void OnGUI()
	{
		if (showScores == true) {

			// Screens taller than 600 pixels get the panel at y 50; shorter ones get a smaller
			// panel at y 5 with rows moved up.
			if(Screen.height > 600){

				GUI.Box(new Rect(Screen.width/2 - 320 , 50 ,600,560) ," ");

				// Levels 1 to 13 fill the left column, one row every 35 pixels; for example, level
				// 3 sits at y 30 + 105 = 135.
				for(int box1 = 1; box1 < 14 ; box1++){
					
					GUI.Label(new Rect(Screen.width/2 - 220 , 30 + (box1*35) ,250,50) , "Level "  + box1.ToString() +  ": " + PlayerPrefs.GetInt("Level" + box1.ToString() + "score") , mySexyGui);
					
				}
				
				// Levels 14 to 25 fill the right column, and subtracting 13 puts level 14 on the
				// same row as level 1.
				for(int box2 = 14; box2 < 26 ; box2++){
					
					GUI.Label(new Rect(Screen.width/2 + 20 , 30 + ((box2-13)*35) ,250,50) , "Level "  + box2.ToString() +  ": " + PlayerPrefs.GetInt("Level" + box2.ToString() + "score") , mySexyGui);
				}
				
				
				
				
				if (GUI.Button (new Rect (Screen.width/2 - 100 , 530 ,200,70), " Close ")) {
					
					showScores = false;
				}
			}else{

				GUI.Box(new Rect(Screen.width/2 - 320 , 5 ,600,470) ," ");
				
				for(int box1 = 1; box1 < 14 ; box1++){
					
					// On short screens the row y is n * 35 - 40, so level 1 sits at y -5.
					GUI.Label(new Rect(Screen.width/2 - 220 , (box1 * 35) - 40  ,250,50) , "Level "  + box1.ToString() +  ": " + PlayerPrefs.GetInt("Level" + box1.ToString() + "score") , mySexyGui);
					
				}
				
				for(int box2 = 14; box2 < 26 ; box2++){
					
					GUI.Label(new Rect(Screen.width/2 + 20 , ((box2 - 13) * 35) - 40 ,250,50) , "Level "  + box2.ToString() +  ": " + PlayerPrefs.GetInt("Level" + box2.ToString() + "score") , mySexyGui);
				}
				

				if (GUI.Button (new Rect (Screen.width/2 + 10 , 425 ,200,50), " Close ")) {
					
					showScores = false;
				}
			}
		}
	}



}
