/*
 * Boots the integration objects for one platform and checks that only that platform's child stays
 * active. It also checks that the saved total score, sign-in, leaderboard and achievement calls
 * reach Social on both platforms. Boot holds the checks shared by both platforms, so each fact
 * adds only what differs.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class PlatformTests : EngineTest
{
    GameObject ios, android;
    MainMenuManager menu;

    void Boot(IntegrationManager.Platform p)
    {
        var im = Obj("Integration");
        Add<GameCenterManager>(ios = Obj("GameCenter", im));
        Add<GooglePlayServicesManager>(android = Obj("GooglePlay", im));
        Add<IntegrationManager>(im, ("iOSObj", ios), ("androidObj", android), ("platform", p));
        // The 4200 stored before activation is expected on the leaderboard after the first step,
        // without any explicit post.
        PlayerPrefs.SetInt("TotalScore", 4200);
        im.SetActive(true);
        var mm = Obj("MainMenu");
        menu = Add<MainMenuManager>(mm);
        mm.SetActive(true);
        Engine.Step();
        Assert.Equal(4200, Social.scores["LEADERBOARD_ID_PLACEHOLDER"]);
        Assert.True(Social.localUser.authenticated);
        menu.LeaderboardButtonClicked();
        Assert.Equal(1, Social.leaderboardShown);
    }

    [Fact]
    public void OnAndroidPlayGamesSignsInAndTakesScoresAndAchievements()
    {
        Boot(IntegrationManager.Platform.Android_Google_Play);
        Assert.True(android.activeSelf && !ios.activeSelf);
        Assert.Same(PlayGamesPlatform.Instance, Social.Active);
        GooglePlayServicesManager.instance.UnlockAchievement("first_win");
        Assert.Equal(100, Social.achievements["first_win"]);
        menu.GooglePlayButtonClicked();
        // Two "Signin Success = True" lines mean the Google Play button signs in again on top of
        // the sign-in at boot.
        Assert.Equal(2, log.ToString().Split("Signin Success = True").Length - 1);
        Assert.DoesNotContain("Error:", log.ToString());
    }

    [Fact]
    public void OnIOSGameCenterTakesTheSameCalls()
    {
        Boot(IntegrationManager.Platform.IOS);
        Assert.True(ios.activeSelf && !android.activeSelf);
        // On iOS Social.Active is left null, whereas on Android it is the PlayGamesPlatform
        // instance.
        Assert.Null(Social.Active);
        GameCenterManager.instance.UnockAchievements("first_win");
        Assert.Equal(100, Social.achievements["first_win"]);
        Assert.Contains("Game Center Signin Success = True", log.ToString());
        Assert.DoesNotContain("Error:", log.ToString());
    }
}
