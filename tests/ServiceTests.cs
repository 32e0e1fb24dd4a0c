/*
 * Exercises the game's video ad, Facebook, rating and secret-code rewards after booting the host,
 * checking the candy score, its on-screen text and the PlayerPrefs keys that limit each reward to
 * once per day or once per install. Every test boots the host, and the 10 seen after boot plus a
 * 300 reward gives the 310 asserted throughout. Engine.Run advances time so delayed effects, such
 * as a panel being destroyed or Unity Ads becoming ready, can be observed. The two helpers open
 * the code panel from the menu and key in the sequence that unlocks it.
 */
using System;
using ChartboostSDK;
using Soomla.Profile;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class ServiceTests
{
    /// <summary>
    /// Reads the current UTC time on every access; the daily-reward assertions compare against its
    /// year, month and day.
    /// </summary>
    static DateTime Today { get { return DateTime.UtcNow; } }

    /// <summary>
    /// Presses the menu's more-games button and waits a tenth of a second so the instantiated panel
    /// exists before its component is fetched from the clone object.
    /// </summary>
    static MoreGames OpenSecretPanel()
    {
        Host.Find<ClickVoids>("MenuButtons").moreGames();
        Engine.Run(0.1f);
        return Host.Find<MoreGames>("MoreGames(Clone)");
    }

    /// <summary>
    /// Presses the panel's digit buttons in the fixed order that the panel accepts, then checkb to
    /// submit them.
    /// </summary>
    static void EnterCode(MoreGames panel)
    {
        panel.fourb();
        panel.fourb();
        panel.twob();
        panel.twob();
        panel.oneb();
        panel.oneb();
        panel.checkb();
    }

    [Fact]
    public void TheDailyVideoPaysOncePerUtcDayThroughChartboost()
    {
        Host.Boot();
        ChartBoostStarter starter = Host.Find<ChartBoostStarter>("ChartBoost");
        Assert.True(Host.Find<Button>("AdButton").interactable);
        // Two presses in a row still pay once (10 + 300 = 310), and today's date is written to
        // yearad, monthad and dayad.
        starter.ShowVideoVoid();
        starter.ShowVideoVoid();
        Assert.Equal(310, Host.Score);
        Assert.Equal("310", Host.Text("CandyText"));
        Assert.Equal(new[] { Today.Year, Today.Month, Today.Day }, new[] { PlayerPrefs.GetInt("yearad"), PlayerPrefs.GetInt("monthad"), PlayerPrefs.GetInt("dayad") });

        Host.Load("MainMenu");
        Assert.False(Host.Find<Button>("AdButton").interactable);
        // Moving dayad back by one makes the saved date differ from today, so the reloaded menu
        // re-enables the button and another video pays again: 310 + 300 = 610.
        PlayerPrefs.SetInt("dayad", Today.Day - 1);
        Host.Load("MainMenu");
        Assert.True(Host.Find<Button>("AdButton").interactable);
        Host.Find<ChartBoostStarter>("ChartBoost").ShowVideoVoid();
        Assert.Equal(610, Host.Score);
    }

    [Fact]
    public void UnityAdsServesTheVideoAfterItsDelayWhenChartboostHasNone()
    {
        Host.Boot();
        // With Chartboost reporting no fill, the button stays disabled until Unity Ads is ready,
        // which the test waits just over three seconds for.
        Chartboost.fill = false;
        Host.Load("MainMenu");
        Assert.False(Host.Find<Button>("AdButton").interactable);
        Engine.Run(3.1f);
        Assert.True(Host.Find<Button>("AdButton").interactable);
        Host.Find<ChartBoostStarter>("ChartBoost").ShowVideoVoid();
        Assert.Equal(310, Host.Score);
    }

    [Fact]
    public void FacebookStartsThroughTheIosLoaderLogsInPostsAndPaysOncePerDay()
    {
        Host.Boot();
        Assert.NotNull(GameObject.Find("UnityFacebookSDKPlugin").GetComponent<Facebook.IOSFacebookLoader>());
        Assert.True(Host.Find<Button>("FBLogin").interactable);
        FacebookHandler facebook = Host.Find<FacebookHandler>("Facebook");
        facebook.login();
        facebook.post();
        Engine.Run(0.1f);
        // After login and a post, the login button is moved to y = 1000, the post pays 300, and
        // today is stored in dayfb as a yyMMdd integer; a second post the same day adds nothing.
        Assert.Equal(1000f, GameObject.Find("FBLogin").transform.position.y);
        Assert.Equal(310, Host.Score);
        Assert.Equal("310", Host.Text("CandyText"));
        Assert.Equal(int.Parse(Today.ToString("yyMMdd")), PlayerPrefs.GetInt("dayfb"));
        facebook.post();
        Engine.Run(0.1f);
        Assert.Equal(310, Host.Score);
    }

    [Fact]
    public void FacebookPaysNothingForAFailedPostOrOnTheSavedDay()
    {
        Host.Boot();
        // A feed sent from the interactive console leaves CheckResault empty, the case this test
        // treats as a failed post.
        Host.Find<InteractiveConsole>("Interactive Console").myFeed();
        Engine.Run(0.1f);
        Assert.Equal("", Host.Find<InteractiveConsole>("Interactive Console").CheckResault);

        // With dayfb already equal to today, the reloaded menu disables FBPost, and a login plus
        // post leaves the score at 10.
        PlayerPrefs.SetInt("dayfb", int.Parse(Today.ToString("yyMMdd")));
        Host.Load("MainMenu");
        Assert.False(Host.Find<Button>("FBPost").interactable);
        Host.Find<FacebookHandler>("Facebook").login();
        Host.Find<FacebookHandler>("Facebook").post();
        Engine.Run(0.1f);
        Assert.Equal(10, Host.Score);
    }

    [Fact]
    public void RatingOpensOnceWithinTwoSecondsAndThePageOpens()
    {
        Host.Boot();
        FacebookHandler facebook = Host.Find<FacebookHandler>("Facebook");
        // Compared as a difference because the counter is static and outlives a single test. Three
        // rateapp calls, the first more than two seconds before the other two, raise it by exactly
        // one.
        int opened = SoomlaProfile.ratingPagesOpened;
        facebook.rateapp();
        Engine.Run(2.1f);
        facebook.rateapp();
        facebook.rateapp();
        Assert.Equal(opened + 1, SoomlaProfile.ratingPagesOpened);
        facebook.facebookPage();
        Assert.Equal("https://m.facebook.com/welreza", Application.openedURL);
    }

    [Fact]
    public void TheSecretCodePays300OncePerInstallAndClosesThePanel()
    {
        Host.Boot();
        MoreGames panel = OpenSecretPanel();
        // The panel is parented to the Canvas; a correct code pays 300 at once and destroys the
        // panel within a tenth of a second.
        Assert.Equal(GameObject.Find("Canvas").transform, panel.transform.parent);
        EnterCode(panel);
        Assert.Equal(310, Host.Score);
        Assert.Equal("310", Host.Text("CandyText"));
        Engine.Run(0.1f);
        Assert.Null(GameObject.Find("MoreGames(Clone)"));

        // The code entered again on a freshly opened panel pays nothing more, so the reward is
        // kept once per install.
        EnterCode(OpenSecretPanel());
        Assert.Equal(310, Host.Score);
    }

    [Fact]
    public void AThreeBreaksTheCodeResetStartsOverAndTheOtherButtonsWork()
    {
        Host.Boot();
        MoreGames panel = OpenSecretPanel();
        // A threeb press before the code blocks payment; after resetb the same panel accepts the
        // code.
        panel.threeb();
        EnterCode(panel);
        Assert.Equal(10, Host.Score);
        panel.resetb();
        EnterCode(panel);
        Assert.Equal(310, Host.Score);

        panel = OpenSecretPanel();
        // moregames shows Chartboost's more-apps page once, and exit destroys the panel.
        int shown = Chartboost.moreAppsShown;
        panel.moregames();
        Assert.Equal(shown + 1, Chartboost.moreAppsShown);
        panel.exit();
        Engine.Run(0.1f);
        Assert.Null(GameObject.Find("MoreGames(Clone)"));
    }

    [Fact]
    public void EachScreenThatShowsInterstitialsShowsOneOnlyOnce()
    {
        // Captured before boot so the menu's own interstitial is counted.
        int shown = Chartboost.interstitialsShown;
        Host.Boot();
        Engine.Run(1f);
        Assert.Equal(shown + 1, Chartboost.interstitialsShown);

        PlayerPrefs.SetInt("level", 1);
        // With level set to 1, loading stage1 adds no interstitial; hitting every brick with the
        // ball and waiting three seconds brings up the win screen and exactly one more.
        Host.Load("stage1", 3.4f);
        Assert.Equal(shown + 1, Chartboost.interstitialsShown);
        foreach (GameObject brick in GameObject.FindGameObjectsWithTag("brick"))
        {
            Host.Hit(brick, GameObject.FindGameObjectWithTag("ball"));
        }
        Engine.Run(3f);
        Assert.NotNull(GameObject.Find("WonGame(Clone)"));
        Assert.Equal(shown + 2, Chartboost.interstitialsShown);
    }

    [Fact]
    public void UnityAdsStartsWithThePlatformsGameIdOnlyInTheFirstFiveSeconds()
    {
        Host.Boot();
        // A component flagged for Android takes androidId as the game id.
        unityAdsInt android = new GameObject("Ads").AddComponent<unityAdsInt>();
        android.android = true;
        android.ios = false;
        android.androidId = "android id";
        Engine.Run(0.1f);
        Assert.Equal("android id", Advertisement.gameId);

        // After five more seconds, a second component with only an iOS id does not replace the
        // game id.
        Engine.Run(5f);
        unityAdsInt late = new GameObject("Ads").AddComponent<unityAdsInt>();
        late.iosId = "late id";
        Engine.Run(0.1f);
        Assert.Equal("android id", Advertisement.gameId);
    }
}
