/*
 * Updates the score text every frame and decides whether the level is won or lost, using public
 * static flags. A win starts once pointsystem.point reaches 40% of maxScore (42 per
 * "buildingelement" object). A loss needs remainingBalls at zero and the countdown past zero. Two
 * coroutines started in Start wait on those flags, then show the result, report achievements and
 * load a banner ad. A static counter of level ends sets a PlayerPrefs flag on every tenth end.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class score : MonoBehaviour
{
    public Text scoreText;
    public GameObject levelWonTextObject;
    public GameObject levelLoseTextObject;
    public Text levelWonText;
    public Text levelLoseText;
    /// <summary>
    /// Countdown after the win threshold or the last ball: below 3 the bonus is shown and added,
    /// and below 0 the result is decided.
    /// </summary>
    public float timeUntilGuiToShow = 5;
    private GameObject[] allElementsOfBuilding;
    public static float maxScore;
    public static bool bolumBitti;
    public static bool bolumTamamenBitti;
    public static bool bolumKaybedildi;
    public static int levelEndCounter;
    private bool counterincreased;
    private bool bonusPointsGiven;
    /// <summary>
    /// Once levelEndCounter passes this value, 10 level ends in total, the counter resets.
    /// </summary>
    private int showInterAdsIn = 9;
    private string maximumScore = "YOUR_MAXIMUM_SCORE_ACHIEVEMENT_ID"; //item_id of Maximum score Leaderboard Achievement
    private string oneShotOneKill = "YOUR_ONE_SHOT_ONE_KILL_ACHIEVEMENT_ID"; //item_id of One Shot One Kill Achievement
    private string adUnitId = "YOUR_AD_UNIT_ID";
    public static BannerView bannerView;
    private AdRequest request;
    public static bool adload;

    // Use this for initialization
    void Awake()
    {
        // References left unset in the inspector are found by object name.
        if (scoreText == null)
        {
            scoreText = GameObject.Find("Score").GetComponent<Text>();
        }
        if (levelWonTextObject == null)
        {
            levelWonTextObject = GameObject.Find("LevelWonText");
        }
        if (levelLoseTextObject == null)
        {
            levelLoseTextObject = GameObject.Find("LevelLoseText");
        }
        if (levelWonText == null)
        {
            levelWonText = GameObject.Find("LevelWonText").GetComponent<Text>();
        }
        if (levelLoseText == null)
        {
            levelLoseText = GameObject.Find("LevelLoseText").GetComponent<Text>();
        }
        
        // The static flags keep their values across scene loads, so each level clears them here.
        adload = false;
        bolumBitti = false;
        bolumKaybedildi = false;
        bolumTamamenBitti = false;
        bonusPointsGiven = false;
        counterincreased = false;
    }

    void Start()
    {
        allElementsOfBuilding = GameObject.FindGameObjectsWithTag("buildingelement");
        // Example: 20 elements give maxScore 840, so the win branch starts at 336 points.
        maxScore = allElementsOfBuilding.Length * 42;
        pointsystem.point = 0;
        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);
        request = new AdRequest.Builder().Build();
        StartCoroutine(WaitForWin());
        StartCoroutine(WaitForLose());
    }

    // Update is called once per frame
    void Update()
    {
        scoreText.text = "Score: " + pointsystem.point.ToString();
        // Each won or lost level counts once; every tenth level end re-arms the interstitial.
        if ((bolumTamamenBitti || bolumKaybedildi) && !counterincreased)
        {
            levelEndCounter++;
            counterincreased = true;
        }
        if (levelEndCounter > showInterAdsIn)
        {
            levelEndCounter = 0;
            PlayerPrefs.SetInt("showInterstitialAd", 1);
        }
        if (pointsystem.point >= maxScore * 0.4)
        {
            bolumBitti = true;
            if (!bolumTamamenBitti && timeUntilGuiToShow < 3)
            {
                    // Before the result is final, the text shows the pending bonus beside the
                    // score.
                    scoreText.text = "Score: " + pointsystem.point.ToString() + "  + " + (ReaminingBombCounter.remainingBalls).ToString() + " x 1000";

            }
            if (timeUntilGuiToShow < 3 && !bonusPointsGiven)
            {
                // Added once: 3 remaining balls add 3000 points.
                pointsystem.point += 1000 * ReaminingBombCounter.remainingBalls;
                bonusPointsGiven = true;
            }
            timeUntilGuiToShow -= Time.deltaTime;
            if (timeUntilGuiToShow < 0)
            {
                LevelCompleted();
                bolumTamamenBitti = true;
            }
        }
        else if (ReaminingBombCounter.remainingBalls == 0)
        {
            timeUntilGuiToShow -= Time.deltaTime;
            // bolumBitti keeps a loss from being declared after the win threshold has been
            // reached.
            if (timeUntilGuiToShow < 0 && !bolumBitti)
            {
                bolumKaybedildi = true;
            }
        }

    }
    private void LevelCompleted()
    {

        // A scene named "Level7" splits into "" and "7", so "Level8" is unlocked and the best
        // score is kept under "Level7score".
        string[] arr = SceneManager.GetActiveScene().name.Split(new[] { "Level" }, System.StringSplitOptions.None);
        string levelnameonly = arr[1];

        PlayerPrefs.SetInt("Level" + (System.Convert.ToInt32(levelnameonly) + 1).ToString(), 1);
        if (pointsystem.point > PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "score"))
        {
            PlayerPrefs.SetInt(SceneManager.GetActiveScene().name + "score", pointsystem.point);
        }
    }
    System.Collections.IEnumerator WaitForWin()
    {
        // Both flags must be set, so the result waits until the countdown has run out.
        yield return new WaitUntil(() => (bolumBitti & bolumTamamenBitti));
        levelWonTextObject.SetActive(true);
        levelWonText.text = "Level Complete!\n" + "Your Score: " + pointsystem.point.ToString() + "\nBest Score: " + PlayerPrefs.GetInt(Application.loadedLevelName + "score");
        // Needs the full maxScore plus the bonus for four remaining balls (4000).
        if (pointsystem.point >= maxScore + (4 * 1000) && Social.localUser.authenticated) //ultimated shooter(100)
        {
            Social.ReportProgress(maximumScore, 100.0f, (bool success) =>
            {
                //submitting achievements is completed
            });
        }
        if (ReaminingBombCounter.remainingBalls >= 4 && Social.localUser.authenticated) //perfect hit(100)
        {
            Social.ReportProgress(oneShotOneKill, 100.0f, (bool success) =>
            {
                //submitting achievements is completed
            });
        }
        // The banner loads only while the PlayerPrefs flag is 0 and at most once per level, since
        // Awake resets adload.
        if (PlayerPrefs.GetInt("showInterstitialAd") == 0 && !adload)
        {
            bannerView.LoadAd(request);
            adload = true;
        }

    }
    System.Collections.IEnumerator WaitForLose()
    {
        yield return new WaitUntil(() => (bolumKaybedildi));
        levelLoseTextObject.SetActive(true);
        levelLoseText.text = "Level lose :( \n" + "Try again.";
        if (PlayerPrefs.GetInt("showInterstitialAd") == 0 && !adload)
        {
            bannerView.LoadAd(request);
            adload = true;

        }
    }
}
