using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;



public class Airpushdisable : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Airpush must have created the banner first; otherwise bannerView is null.
        Airpush.bannerView.Destroy();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
