/*
 * Shows points earned as a percentage of 40% of the level's maximum score.
 */
using UnityEngine;

public class completionPercentage : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
		// Example: with maxScore 1000 and 200 points, the text reads 200 / 400 * 100 = 50.
		GetComponent<GUIText>().text = "% " + ((pointsystem.point/(score.maxScore * 0.4f))*100);

	}
}
