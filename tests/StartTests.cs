/*
 * Checks the first-launch state after boot: MainMenu is loaded, the score is 10, gun, laser and
 * pent hold 3 each, the Soomla store is initialised, menu music plays and the score is shown.
 * Booting Levels again keeps a saved score of 55 instead of reseeding it.
 */
using Soomla.Store;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void FirstLaunchSeedsTheSaveStartsTheStoreAndPlaysMusicOnMainMenu()
    {
        Host.Boot();

        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Equal(10, Host.Score);
        Assert.Equal(new[] { 3, 3, 3 }, new[] { PlayerPrefs.GetInt("gun"), PlayerPrefs.GetInt("laser"), PlayerPrefs.GetInt("pent") });
        Assert.True(SoomlaStore.Initialized);
        Assert.True(Host.Find<AudioSource>("Sound0").isPlaying);
        Assert.Equal("10", Host.Text("CandyText"));

        PlayerPrefs.SetInt("score", 55);
        Levels.Boot();
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Equal(55, Host.Score);
    }
}
