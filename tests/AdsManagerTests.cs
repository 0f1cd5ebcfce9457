/*
 * xUnit tests of AdsManager run on the stub engine: each builds a fresh scene with Program.Scene,
 * sets the public flags the Inspector would set, sends Start, and then calls the manager's methods
 * and plays frames. Results are read back from three places: the Cash key in PlayerPrefs, which of
 * the four objects are active, and console text captured from Debug.Log. Each test sets its flags
 * and the stubs' test switches before sending Start, in the same order Program uses.
 */
using System;
using System.IO;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The stand-ins' state is shared, so each test starts with no cash and Unity Ads not initialized,
// and takes its handlers off the one rewarded video when it ends.
public class AdsManagerTests : IDisposable
{
    AdsManager manager = Program.Scene();
    StringWriter output = new StringWriter();

    public AdsManagerTests()
    {
        PlayerPrefs.SetInt("Cash", 0);
        Advertisement.isInitialized = false;
        // Debug.Log in the stub writes to Console, so redirecting it here lets the tests search
        // the text the stubs logged.
        Console.SetOut(output);
    }

    public void Dispose()
    {
        // RewardBasedVideoAd.Instance is one static object shared by all tests, so handlers left
        // attached would let a manager from an earlier test react to a later test's rewards and
        // failures too.
        RewardBasedVideoAd.Instance.OnAdRewarded -= manager.HandleRewardBasedVideoRewarded;
        RewardBasedVideoAd.Instance.OnAdFailedToLoad -= manager.HandleOnAdFailedToLoad;
    }

    [Fact]
    public void StartSetsUpOnlyTheFlaggedNetworks()
    {
        manager.gameObject.SendMessage("Start");

        Assert.False(manager.Video_Status());
        Assert.Null(manager.interstitial);
        manager.CallRewardVideo();
        manager.CallRewardVideoCoins();
        Program.Play(manager.gameObject, 15);
        Assert.Equal(0, PlayerPrefs.GetInt("Cash"));
        Assert.True(manager.Continue1.activeSelf);
    }

    [Fact]
    public void CallRewardVideoSwapsContinue1AndPaysAfter15Seconds()
    {
        manager.UnityAdsBool = true;
        manager.gameObject.SendMessage("Start");

        manager.CallRewardVideo();
        // Play runs 59 frames of 0.25 here, bringing playedTime to exactly 14.75, since quarters
        // add up exactly in float. A call due at 15 has not run yet. The next frame reaches 15,
        // and RunInvokes runs every call whose due time is at or below that.
        Program.Play(manager.gameObject, 14.75f);
        Assert.Equal(0, PlayerPrefs.GetInt("Cash"));
        Assert.True(manager.Continue1.activeSelf);
        Program.Play(manager.gameObject, 0.25f);
        Assert.Equal(1000, PlayerPrefs.GetInt("Cash"));
        Assert.False(manager.Continue1.activeSelf);
        Assert.True(manager.CustomResme1.activeSelf);
    }

    [Fact]
    public void BothContinueCountdownsTake15SecondsEach()
    {
        manager.UnityAdsBool = true;
        manager.gameObject.SendMessage("Start");

        manager.CallRewardVideo();
        manager.CallRewardVideo2();
        Program.Play(manager.gameObject, 14.75f);
        Assert.Equal(0, PlayerPrefs.GetInt("Cash"));
        // Both countdowns were scheduled at playedTime 0, so they come due in the same frame, and
        // the two payments of 1000 give 2000.
        Program.Play(manager.gameObject, 0.25f);
        Assert.Equal(2000, PlayerPrefs.GetInt("Cash"));
        Assert.False(manager.Continue2.activeSelf);
        Assert.True(manager.CustomResme2.activeSelf);
        Assert.True(manager.CustomResme1.activeSelf);
    }

    [Fact]
    public void CallRewardVideoCoinsPaysOnlyForAFinishedVideo()
    {
        manager.UnityAdsBool = true;
        manager.gameObject.SendMessage("Start");

        // The switch makes only the next Show report Skipped and then clears itself, so the second
        // call finishes and pays 1000.
        Advertisement.skipNextShow = true;
        manager.CallRewardVideoCoins();
        Assert.Equal(0, PlayerPrefs.GetInt("Cash"));
        manager.CallRewardVideoCoins();
        Assert.Equal(1000, PlayerPrefs.GetInt("Cash"));
    }

    [Fact]
    public void ShowAdmobInterstialShowsItAndLoadsAnotherAfter3Seconds()
    {
        manager.admobInterstial = true;
        manager.gameObject.SendMessage("Start");

        manager.showAdmobInterstial();
        Assert.Contains("AdMob shows interstitial", output.ToString());
        Assert.False(manager.interstitial.IsLoaded());
        // Twelve frames of 0.25 reach 3 seconds, the point at which the reload scheduled by the
        // show comes due.
        Program.Play(manager.gameObject, 3);
        Assert.True(manager.interstitial.IsLoaded());
    }

    [Fact]
    public void ShowAdmobInterstialCustomPays50OnlyWhenOneIsShown()
    {
        manager.admobInterstial = true;
        manager.gameObject.SendMessage("Start");

        manager.showAdmobInterstialCustom();
        // The first Show clears loaded, and no frames are played before the second call, so that
        // call finds nothing loaded and the cash stays at 50.
        manager.showAdmobInterstialCustom();
        Assert.Equal(50, PlayerPrefs.GetInt("Cash"));
    }

    [Fact]
    public void ShowRewardVideo1PaysOncePerLoadedVideo()
    {
        manager.admobReward = true;
        manager.gameObject.SendMessage("Start");

        // Calling through SendMessage works because the stub's Receive finds non-public methods
        // too. The stub's Show clears loaded, so the second call meets an unloaded video.
        manager.gameObject.SendMessage("ShowRewardVideo1");
        manager.gameObject.SendMessage("ShowRewardVideo1");
        Assert.Equal(1000, PlayerPrefs.GetInt("Cash"));
    }

    [Fact]
    public void AFailedRewardVideoLoadIsReported()
    {
        // Set before Start so that the load made during Start is the one that fails: the stub
        // leaves the video unloaded, raises OnAdFailedToLoad with "No fill", and clears the
        // switch.
        RewardBasedVideoAd.failNextLoad = true;
        manager.admobReward = true;
        manager.gameObject.SendMessage("Start");

        Assert.Contains("Ad failed to load: No fill", output.ToString());
        Assert.False(manager.rewardBasedVideo.IsLoaded());
    }
}
