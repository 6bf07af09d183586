using UnityEngine.SceneManagement;
using System.Security;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

public class ZaldelorAndTalrolio : MonoBehaviour
{
    private static InterstitialAd interstitial;

    public static void ShowRewardedAd()
    {
        if (Advertisement.IsReady("rewardedVideoZone"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideoZone", options);
        }
    }

    public static void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");

				int num = PlayerPrefs.GetInt("gold");
				num=num+50;
				PlayerPrefs.SetInt("gold",num);

				PlayerPrefs.SetInt("d_timeS",0);
				SceneManager.LoadScene("beginning");
				break;
			  
          
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");	
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");	
                break;
        }
    }
       
    public static void RequestInterstitial()
    {
		#if UNITY_ANDROID
			string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
		#else
			string adUnitId = "unexpected_platform";
		#endif
		// Initialize an InterstitialAd.
		interstitial = new InterstitialAd(adUnitId);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Load the interstitial with the request.
		interstitial.LoadAd(request);
    }


    public static void ShowInterstitialAD()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }

    public static void RequestBanner()
    {
		#if UNITY_ANDROID
		string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
		#else
			string adUnitId = "unexpected_platform";
		#endif

    // Create a smart banner at the top of the screen.
		BannerView bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Load the banner with the request.
		bannerView.LoadAd(request);
    }
}
