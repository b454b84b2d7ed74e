using UnityEngine;
using BuildingDestroy;

public class BallJump : MonoBehaviour
{
    private int counter = 0;
    public Rigidbody ballRigidbody;
    string bounce = GPGSIds.achievement_bounce_the_ball;
    string bounce1000 = GPGSIds.achievement_bounce_1000;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetMouseButtonDown(0)){
            // Every tap gives an instant upward impulse of 10, whether or not the ball is
            // grounded.
            ballRigidbody.AddForce(0, 10, 0, ForceMode.Impulse);
            counter++;

            if(Social.localUser.authenticated){ //If user is logged in to Google PlayGames
            Social.ReportProgress (bounce, 100, (bool success) => {
        });
        // The counter never resets and counts taps while signed out, so this fires only if tap
        // 1000 happens while signed in.
        if(counter == 1000){
            ((GooglePlayGames.PlayGamesPlatform) Social.Active).IncrementAchievement(bounce1000,1000,(bool success) => {
            });
        }
            }
        }
        
    }
}
