/*
 * Once the level is fully won, it totals every stored level score and reports a completion
 * achievement and the total to the signed-in player's social platform. It then slides this text
 * down and sets the game-completed message.
 */
using UnityEngine;
using GooglePlayGames.BasicApi;

public class GameCompletionText : MonoBehaviour {
	
	private int totalScore;
	private string lang = null;
	private int levelCounter;
	private int numberOfLevels = 25;
	private float textMoveSpeed = 0.5f;
	private string gameFinished = "ACHIEVEMENT_ID_PLACEHOLDER";
	private string leaderboard = "LEADERBOARD_ID_PLACEHOLDER";
	
	// Use this for initialization
	void Start () {
		transform.position = new Vector3(0.31f, 1.4f, 0f);
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(score.bolumTamamenBitti){
			additionOfScores();
			
			// These reports repeat on every frame while the level stays won and the user stays
			// authenticated.
			if(Social.localUser.authenticated == true) {
				Social.ReportProgress(gameFinished, 100, success => { });
				Social.ReportScore(totalScore, leaderboard, success => {});
				
			}
			
			GameCompleted();
			GetComponent<GUIText>().text = "            Congratulations! \nYou have completed Building Destroy \n   Stay tuned for more free levels!";
		}
	}
	
	void GameCompleted(){
		// Starting from y 1.4, at 0.5 units per second, the slide takes about 1.1 s to pass y 0.85
		// and stop.
		if(transform.position.y > 0.85){
			transform.Translate(Vector3.down * Time.deltaTime * textMoveSpeed);
		}
	}
	
	void additionOfScores(){
		levelCounter = 0;
		totalScore = 0;
		// The loop reads 26 keys, "Level0score" through "Level25score". A missing key reads as 0,
		// so unplayed levels add nothing.
		while(levelCounter < numberOfLevels + 1){
		totalScore += PlayerPrefs.GetInt("Level" + levelCounter + "score");
		levelCounter = levelCounter + 1;
		}
		
		Debug.Log(totalScore);
		PlayerPrefs.SetInt ("totalScoreofAllTime", totalScore);
	}
	
}
