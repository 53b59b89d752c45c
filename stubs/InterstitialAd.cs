// Stand-in for the ad service's interstitial script on the IntAds / IntAdsVideo objects. The ad
// service is not rebuilt: a request is only logged.
using UnityEngine;

public class InterstitialAd : MonoBehaviour
{
    public void ShowInterstitial()
    {
        Debug.Log(name + ": interstitial requested");
    }
}
