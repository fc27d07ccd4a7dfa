/*
 * Exercises the ad and leaderboard services through a started host, checking banner and
 * interstitial display, the follow-up callback given to ShowInterstitial, rewarded-video keys, and
 * leaderboard sign-in, posting and reposting. Results are read mostly from the shared log, either
 * by searching it or by counting matching lines. Static flags such as Appodeal.noFill,
 * PlayGamesPlatform.signInFails and the RA pref are set before or during a run to push the code
 * down its no-fill, failed sign-in and removed-ads paths.
 */
using AppodealAds.Unity.Api;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class ServiceTests : GameTest
{
    /// <summary>
    /// Shorthand for the ad singleton, which some tests call directly instead of going through
    /// host.Call.
    /// </summary>
    static AdManager Ads => AdManager.Instance;

    [Fact]
    public void AdsShowTheBannerOnLoadAndInterstitialsFromTheWorldsButtons()
    {
        host.Start();
        Assert.True(Appodeal.bannerVisible);
        Assert.Contains("Ads: Banner Shown", Log);
        host.Call("AdManager.DestroyBanner");
        Assert.False(Appodeal.bannerVisible);
        PlayerPrefs.SetInt("Level", 1);
        MenuManager.Instance.PushMenu(GameManager.GameState.CircularWorld);
        host.Wait(1);
        // Three restarts give one shown and one closed interstitial, so not every restart shows an
        // ad; the home button then shows a second one.
        for (int i = 0; i < 3; i++) host.Call("CircularWorld.RestartButtonPress");
        Assert.Equal((1, 1), (Count("Ads: Initerstitial Shown"), Count("Ads: Initerstitial Closed")));
        host.Call("CircularWorld.HomeButtonPress");
        Assert.Equal(2, Count("Ads: Initerstitial Shown"));
    }

    [Fact]
    public void InterstitialFollowUpRunsAfterTheAdClosesOrAtOnceWhenNoneShows()
    {
        host.Start();
        string seen = "";
        Appodeal.noFill = true;
        // With noFill set, the load failure is logged.
        Ads.ShowInterstitial(() => seen += Count("Ads: Initerstitial Shown"));
        Assert.Contains("Ads: Initerstitial Failed To Load", Log);
        Ads.ShowInterstitial(() => seen += "-none");
        Appodeal.noFill = false;
        Ads.ShowInterstitial();
        // Once fill is back, a single call leaves an interstitial available.
        Assert.True(Ads.InterstitialAvailable);
        // After RemoveAds is set, calls show nothing, but their follow-up still runs.
        Ads.RemoveAds = true;
        Ads.ShowInterstitial(() => seen += "-removed");
        Ads.ShowInterstitial();
        // Each follow-up ran exactly once and in call order, and the first one saw a shown count
        // of 1. Only the call made between restoring fill and setting RemoveAds actually showed an
        // ad.
        Assert.Equal("1-none-removed", seen);
        Assert.Equal(1, Count("Ads: Initerstitial Shown"));
    }

    [Fact]
    public void RemovedAdsShowNoBannerAtStart()
    {
        Host fresh = new Host();
        // The RA pref is set before Start, so the fresh host comes up with ads removed: there is
        // no banner and no interstitial is available.
        PlayerPrefs.SetInt("RA", 1);
        fresh.Start();
        Assert.False(Appodeal.bannerVisible);
        Assert.False(Ads.InterstitialAvailable);
    }

    [Fact]
    public void RewardedVideoGivesKeysWhenOneIsReadyAndNothingWithoutFill()
    {
        host.Start("LevelSelectionScene");
        // With fill, watching a video grants 5 boy keys and updates the guyScore label. Under
        // noFill, the girl scene grants none and keeps the watch-video popup open.
        host.Tap("video");
        host.Tap("watch");
        Assert.Equal(5, PlayerPrefs.GetInt("KeyCountBoy"));
        Assert.Equal("5", Live<LevelSelectionScene>().guyScore.text);

        Host fresh = new Host();
        Appodeal.noFill = true;
        fresh.Start("LevelSelectionSceneGirl");
        fresh.Tap("video");
        fresh.Tap("watch");
        Assert.Equal(0, PlayerPrefs.GetInt("KeyCountGirl"));
        Assert.True(Live<LevelSelectionSceneGirl>().watchVideoPopUp.activeSelf);
    }

    [Fact]
    public void LeaderboardPostsShowsSignsOutAndSignsInAgain()
    {
        host.Start();
        Assert.Contains("Login success", Log);
        host.Call("Leaderboards.AddScoreToLeaderBorad", "42");
        host.Tap("leaderboard");
        Assert.Contains("Update Score Success", Log);
        Assert.Contains(": 42", Log);
        // After LogOut, posting 50 and opening the board sign in a second time. That gives two
        // successful logins and two score updates.
        host.Call("Leaderboards.LogOut");
        host.Call("Leaderboards.AddScoreToLeaderBorad", "50");
        host.Tap("leaderboard");
        Assert.Equal(2, Count("Login success"));
        Assert.Equal(2, Count("Update Score Success"));
        Assert.True(Social.localUser.authenticated);
    }

    [Fact]
    public void FailedSignInRaisesItsEventAndLeavesScoresAndTheBoardAlone()
    {
        Host fresh = new Host();
        PlayGamesPlatform.signInFails = true;
        fresh.Start();
        int failed = 0;
        // The listener is attached after Start, so it counts one OnLoginFailed event even though
        // two "Login failed" lines are logged. No score update or board display happens.
        Leaderboards.instance.OnLoginFailed.AddListener(() => failed++);
        fresh.Call("Leaderboards.ShowLeaderBoard");
        fresh.Call("Leaderboards.AddScoreToLeaderBorad", "9");
        Assert.Equal(2, Count("Login failed"));
        Assert.Equal(1, failed);
        Assert.DoesNotContain("Update Score", Log);
        Assert.DoesNotContain("Play Games: leaderboard", Log);
    }

    [Theory]
    [InlineData(2, 1)]
    [InlineData(3, 2)]
    public void SignInRepostsTheStoredScoreOnlyAboveTwo(int score, int posts)
    {
        host.Start();
        host.Call("Leaderboards.AddScoreToLeaderBorad", score.ToString());
        host.Call("Leaderboards.LogOut");
        host.Call("Leaderboards.LogIn");
        // Score 2 is posted once and not reposted on sign-in; score 3 is posted again at LogIn,
        // for two updates.
        Assert.Equal(posts, Count("Update Score Success"));
    }
}
