using UnityEngine;

public class CongratulateText : MonoBehaviour {

	private float textMoveSpeed = 0.5f;
	
	// Use this for initialization
	void Start () {
		transform.position = new Vector3(0.41f, 1.4f, 0f);
		
	}
	
	// Update is called once per frame
	void Update () {

	if(score.bolumBitti){
		LowerCongratulatingText();
		}
	
	}
	
	/// <summary>
	/// Slides down at 0.5 units per second and stops once y is no longer above 1.
	/// </summary>
	void LowerCongratulatingText(){
		if(transform.position.y > 1f){
			transform.Translate(Vector3.down * Time.deltaTime * textMoveSpeed);
		}
	}
	
}
