/*
 * Shows ads from two networks, Unity Ads rewarded videos and Google Mobile Ads banner,
 * interstitial and rewarded video, and adds in-game cash kept in PlayerPrefs under "Cash".
 * Inspector flags decide in Start which networks are initialized or preloaded. The two Unity
 * reward calls start a 15-second countdown in Update that, when it runs out, swaps a pair of UI
 * objects and adds 1000 cash. The coin variant instead pays 1000 from the show callback only when
 * the result is Finished. An AdMob interstitial is reloaded three seconds after each show attempt,
 * and AdMob reward events read "RewardType" to message the object named "Panel".
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;


public class AdsManager : MonoBehaviour
{
    /// <summary>
    /// These flags are read only in Start, so changing them later has no effect on which ads were
    /// set up.
    /// </summary>
    public bool UnityAdsBool = false;
    public bool chartBoostReward = false;
    public bool admobReward = false;
    public bool admobInterstial = false;

    /// <summary>
    /// This flag gates the bottom banner request, not any native ad view.
    /// </summary>
    public bool admobNative = false;



    #region unityAddsReward


    public GoogleMobileAds.Api.RewardBasedVideoAd rewardBasedVideo;
    public GoogleMobileAds.Api.NativeExpressAdView nativeExpressAdView;

    private GoogleMobileAds.Api.BannerView bannerView;
    public GoogleMobileAds.Api.InterstitialAd interstitial;




    /// <summary>
    /// Set by CallRewardVideo and CallRewardVideo2 and cleared by Update when the matching timer
    /// runs out. They are not tied to the ad's result.
    /// </summary>
    private bool countingDown = false;
    private bool countingDown2 = false;
    public GameObject CustomResme1;
    public GameObject Continue1;

    public GameObject Continue2;
    public GameObject CustomResme2;


    [SerializeField]
    public bool enableTestMode;
    private string adMobInterstitialID = "YOUR_ADMOB_INTERSTITIAL_ID";

    private string adMobBannerID = "YOUR_ADMOB_BANNER_ID";
    private string RewardVideoAdmob = string.Empty;

    private string gameId = "YOUR_UNITY_GAME_ID";

    /// <summary>
    /// Seconds left on each countdown. Each is reset to 15 after it fires, so a later call starts a
    /// full countdown again.
    /// </summary>
    private float timer = 15;
    private float timer2 = 15;


    

    void Start()
    {

        if (UnityAdsBool)
            Advertisement.Initialize(gameId, enableTestMode);


        if (admobNative)
        {
            RequestBanner();
        }

        if (admobInterstial)
            RequestInterstitial();
        if (admobReward)
            RequestRewardBasedVideo();

    }

    public void CallRewardVideo()
    {

        if (Video_Status() == true)
        {
            ShowOptions shows = new ShowOptions();

            // The reward comes from Update after 15 unscaled seconds, not from a show result,
            // since no resultCallback is set here.
            countingDown = true;

            Advertisement.Show("rewardedVideo", shows);
            Debug.Log("done over rest it");

        }
    }

    public void CallRewardVideo2()
    {

        if (Video_Status() == true)
        {
            ShowOptions shows = new ShowOptions();

            countingDown2 = true;

            Advertisement.Show("rewardedVideo", shows);


        }
    }

    public void CallRewardVideoCoins()
    {

        if (Video_Status() == true)
        {
            ShowOptions shows = new ShowOptions();

            // Cash is added only once the video has been watched to its end.
            shows.resultCallback = result =>
            {
                if (result == ShowResult.Finished)
                {
                    int cash = PlayerPrefs.GetInt("Cash", 0);
                    cash = cash + 1000;
                    PlayerPrefs.SetInt("Cash", cash);
                }
            };

            Advertisement.Show("rewardedVideo", shows);



        }
    }

    void CallSimpleVideo()
    {
        Advertisement.Show();
    }




    /// <summary>
    /// All three reward calls do nothing when this returns false.
    /// </summary>
    public bool Video_Status()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {

            return true;
        }
        return false;

    }


    #endregion


    #region Admob
    private void RequestRewardBasedVideo()
    {
        // Handlers are added each time this runs. Start calls it at most once.
        this.rewardBasedVideo = GoogleMobileAds.Api.RewardBasedVideoAd.Instance;
        this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
        this.rewardBasedVideo.OnAdFailedToLoad += this.HandleOnAdFailedToLoad;

        // Create an empty ad request.
        GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();

        // Load the rewarded video ad with the request.
        this.rewardBasedVideo.LoadAd(request, RewardVideoAdmob);
    }



    private void ShowRewardVideo1()
    {

        // RewardType 0 matches no branch in HandleRewardBasedVideoRewarded, so this path only adds
        // cash.
        PlayerPrefs.SetInt("RewardType", 0);




        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
        else
        {

        }
    }

    public void HandleRewardBasedVideoRewarded(object sender, GoogleMobileAds.Api.Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        MonoBehaviour.print(
            "User rewarded with: " + amount.ToString() + " " + type);

        // Cash is added before the type checks, so every reward adds 1000. Types 2 and 3 also need
        // an active object named "Panel" in the scene for GameObject.Find to return it.
        int rewardType = PlayerPrefs.GetInt("RewardType");

       int cash = PlayerPrefs.GetInt("Cash", 0);
        cash = cash + 1000;
        PlayerPrefs.SetInt("Cash", cash);

        

        if (rewardType == 1)
        {
            

        }
        if (rewardType == 2)
        {

            GameObject.Find("Panel").SendMessage("ContinueWork");
        }
        if (rewardType == 3)
        {
           
            GameObject.Find("Panel").SendMessage("RestTimer");
        }




    }

    public void HandleOnAdFailedToLoad(object sender, GoogleMobileAds.Api.AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("Ad failed to load: " + args.Message);
    }

    private void RequestBanner()
    {
        this.bannerView = new GoogleMobileAds.Api.BannerView(this.adMobBannerID, GoogleMobileAds.Api.AdSize.Banner, GoogleMobileAds.Api.AdPosition.Bottom);

        // Create an empty ad request.
        GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();

        this.bannerView.LoadAd(request);
    }


    /// <summary>
    /// Needs bannerView to exist, which only happens when admobNative was true at Start.
    /// </summary>
    private void DestroyBanner()
    {

        this.bannerView.Destroy();
    }

    private void RequestInterstitial()
    {
        // Initialize an InterstitialAd, destroying the one it replaces.
        if (this.interstitial != null)
            this.interstitial.Destroy();
        this.interstitial = new GoogleMobileAds.Api.InterstitialAd(this.adMobInterstitialID);

        // Create an empty ad request.
        GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();

        // Load the interstitial with the request.
        this.interstitial.LoadAd(request);
    }
    /// <summary>
    /// Needs interstitial to exist, which requires admobInterstial at Start. The reload is
    /// scheduled whether or not an ad was shown, and RequestInterstitial destroys the old ad first.
    /// </summary>
    public void showAdmobInterstial()
    {

        if (this.interstitial.IsLoaded())
        {
            this.interstitial.Show();
        }

        Invoke("RequestInterstitial", 3);
    }

    /// <summary>
    /// Same as showAdmobInterstial, but 50 cash is added only when the ad was loaded and shown.
    /// </summary>
    public void showAdmobInterstialCustom()
    {

        if (this.interstitial.IsLoaded())
        {
            this.interstitial.Show();

            int cash = PlayerPrefs.GetInt("Cash", 0);
            cash = cash + 50;
            PlayerPrefs.SetInt("Cash", cash);

        }

        Invoke("RequestInterstitial", 3);
    }


    #endregion
    void Update()
    {

        if (countingDown)
        {
            // Unscaled time keeps the countdown running even when Time.timeScale is 0. At 60
            // frames per second each frame removes about 0.0167, so the reward lands after about
            // 900 frames.
            timer = timer - Time.unscaledDeltaTime;

            if (timer <= 0)
            {
                timer = 15;
                countingDown = false;

                Continue1.SetActive(false);
                CustomResme1.SetActive(true);
                Debug.Log("One done");

                int cash = PlayerPrefs.GetInt("Cash", 0);
                cash = cash + 1000;
                PlayerPrefs.SetInt("Cash", cash);
            }
        }
		
        // This countdown runs separately from the first, so both can be active at once and each
        // pays its own 1000.
        if (countingDown2)
        {
            timer2 = timer2 - Time.unscaledDeltaTime;

            if (timer2 <= 0)
            {
                timer2 = 15;
                countingDown2 = false;

                Continue2.SetActive(false);
                CustomResme2.SetActive(true);
                Debug.Log("One done");
                
                int cash = PlayerPrefs.GetInt("Cash", 0);
                cash = cash + 1000;
                PlayerPrefs.SetInt("Cash", cash);
            }
        }
    }
}
