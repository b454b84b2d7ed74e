/*
 * Charges and fires cannon balls from a held UI button. ButtonPress and ButtonRelease only set
 * buttonState. Update then runs Shoot, AdjustBombSpeed and BarFillings in that order, so on the
 * release frame Shoot still sees the charged speed before AdjustBombSpeed drops it to
 * minimumSpeed. Start tunes time scale, ball size, mass and speed limits for the loaded level, and
 * the ball count is kept in ReaminingBombCounter.remainingBalls.
 */
using UnityEngine;
using UnityEngine.UI;

public class bomb : MonoBehaviour {
	
	public Image fillPowerBar;
	public Image fillLevelCompletionBar;
	public Text levelCompletionPercentageText;

	public AudioClip audioCanonShot;
	public AudioClip audioCanonEmpty;
		
	public Transform silindir;
	public static int remainingBalls = 3;
	
	public static GameObject bomba2;
	public GameObject exp;

	public enum SHOOT_BUTTON_STATE {
		BUTTON_RELEASED,
		BUTTON_PRESSED
	};

	public static float speed;

	public float incSpeed = 50;
	public int maximumSpeed = 3500;
	public int minimumSpeed;

	private SHOOT_BUTTON_STATE buttonState;

	private float ballSize = 1;
	private float ballMass = 0.7f;

	void Awake () {
		if (silindir == null) {
			// If no barrel is assigned, the first child of the object named "Main Camera" is used;
			// its Animation plays the firing clip.
			silindir = GameObject.Find ("Main Camera").gameObject.transform.GetChild (0);
		}

		if (exp == null) {
			exp = GameObject.Find ("Exp");
			
		}

		if (fillPowerBar == null) {

			if (GameObject.Find ("FillPowerBar")) {
				fillPowerBar = GameObject.Find ("FillPowerBar").GetComponent<Image> ();
			}
		}
		
		if (fillLevelCompletionBar == null) {
			
			if (GameObject.Find ("FillLevelCompletionBar")) {
				fillLevelCompletionBar = GameObject.Find ("FillLevelCompletionBar").GetComponent<Image> ();
			}
		}

		if (levelCompletionPercentageText == null) {
			
			if (GameObject.Find ("LevelCompletionPercentageText")) {
				levelCompletionPercentageText = GameObject.Find ("LevelCompletionPercentageText").GetComponent<Text> ();
			}
		}

		// The setting of unlimited ball number in side Build Scene. 
		if (Application.loadedLevelName == "Build Scene") {
			ReaminingBombCounter.remainingBalls = 500;
		}
	
	}




	void Start () {
		
		// Charging starts from minimumSpeed, which defaults to 0.
		speed = minimumSpeed;

		// Build Scene keeps the unlimited number that Awake gave it.
		if (Application.loadedLevelName != "Build Scene") {
			ReaminingBombCounter.remainingBalls = 5;
		}
		
		if (Application.loadedLevelName == "Level1") {
			Time.timeScale = 1.5f;
			ballSize = 2;
			ballMass = 1.2f;
		}

		if (Application.loadedLevelName == "Level6") {
			Time.timeScale = 1f;
			ballSize = 4;
			ballMass = 5f;
			maximumSpeed = 20000;
			incSpeed = 200;
		}
		
		if (Application.loadedLevelName == "Level7") {
			Time.timeScale = 1.5f;
			ballSize = 2;
			ballMass = 1f;
		}

		if (Application.loadedLevelName == "Level8") {
			Time.timeScale = 1.5f;
			ballSize = 2;
			ballMass = 1f;
		}

		if (Application.loadedLevelName == "Level12") {
			Time.timeScale = 1.5f;
			ballSize = 5;
			ballMass = 3.5f;
			maximumSpeed = 17000;
			incSpeed = 200;
		}
		
		if (Application.loadedLevelName == "Level22") {
			Time.timeScale = 3f;
			ballSize = 3;
			ballMass = 2f;
			maximumSpeed = 10500;
		}

	}
	
	void Update () {
		
		Shoot ();
		AdjustBombSpeed ();
		BarFillings ();

	}

	public void ButtonPress () {
		buttonState = SHOOT_BUTTON_STATE.BUTTON_PRESSED;
	}

	public void ButtonRelease () {
		buttonState = SHOOT_BUTTON_STATE.BUTTON_RELEASED;
	}

	void AdjustBombSpeed () {
		
		// The cap is checked before adding, so speed can pass maximumSpeed by up to one step when
		// the maximum is not a multiple of incSpeed. With the defaults, 50 per frame reaches 3500
		// after 70 held frames; in Level12, steps of 200 reach 17000 in 85 frames.
		if (buttonState == SHOOT_BUTTON_STATE.BUTTON_PRESSED && speed < maximumSpeed) {
			speed += incSpeed;
		} else if (buttonState == SHOOT_BUTTON_STATE.BUTTON_RELEASED) {
			speed = minimumSpeed;
		} 
		
	}

	void BarFillings () {
		
		fillPowerBar.fillAmount = speed / maximumSpeed;

		if (fillLevelCompletionBar != null) {
			// The bar is full once the points reach 40 percent of maxScore: with a maxScore of
			// 1000, 400 points fill it.
			fillLevelCompletionBar.fillAmount = pointsystem.point / (score.maxScore * 0.4f);
		}

		if (levelCompletionPercentageText != null) {
			// Shows the same ratio as a percent with a leading sign, so 200 points of a 1000
			// maxScore gives "%50". The text can go past 100 while the bar stops at full.
			levelCompletionPercentageText.text = "%" + Mathf.RoundToInt ((pointsystem.point / (score.maxScore * 0.4f)) * 100);
		}
		
	}
	
	void Shoot () {

		// The speed > 1 test stops an idle, released button from firing. With minimumSpeed 0, only
		// the release frame after a charge passes, and the reset that follows blocks the next
		// frame.
		if (buttonState == SHOOT_BUTTON_STATE.BUTTON_RELEASED
		    && speed > 1 && score.bolumBitti == false 
		    && PauseButton.PauseActive == false)
		{ 
			if (ReaminingBombCounter.remainingBalls > 0)  {
				Vector3 position = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				bomba2 = Instantiate (Resources.Load ("ball"), position, exp.transform.rotation) as GameObject;
				bomba2.transform.localScale = new Vector3 (ballSize, ballSize, ballSize);
				bomba2.GetComponent<Rigidbody> ().mass = ballMass;
				// Giving the ball the camera's rotation makes the force push it along the view
				// direction.
				bomba2.transform.rotation = GameObject.Find ("Main Camera").transform.rotation;
				bomba2.GetComponent<Rigidbody> ().AddForce (bomba2.transform.forward * speed);
				
				bomba2.tag = "bombShot";

				if (PlayerPrefs.GetString ("videoWatched") == "true") {
					bomba2.GetComponent<MeshRenderer> ().material.color = Random.ColorHSV ();		
				}

				// Stopping a clip that is still playing before Play makes the recoil restart from
				// its beginning.
				if (silindir.GetComponent<Animation> ().isPlaying) {

						silindir.GetComponent<Animation>().Stop();
						silindir.GetComponent<Animation> ().Play ("canonAnimation");
				} else {
					silindir.GetComponent<Animation> ().Play ("canonAnimation");
				}
				GetComponent<AudioSource> ().PlayOneShot (audioCanonShot);
				ReaminingBombCounter.remainingBalls--;
			} else if (ReaminingBombCounter.remainingBalls == 0) {
					GetComponent<AudioSource> ().PlayOneShot (audioCanonEmpty);
			}
		
		}
		
	}
}
