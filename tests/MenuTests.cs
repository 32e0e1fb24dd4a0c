/*
 * Tests of the menu screens, the shop and the sound controls. Each test boots a fresh install
 * through Host.Boot or Host.Stage and calls a game script's public button method, as a press
 * would. It then moves the engine clock on with Engine.Run before it reads PlayerPrefs, UI labels
 * or Application.loadedLevelName. A screen change comes due only after engine time has passed, so
 * each check of the loaded level follows a run long enough for the load.
 */
using System;
using Soomla.Store;
using Soomla.Store.Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// The cases fit nine levels to a menu, with the menu holding level mlc + 1: 0 gives level 1 on
    /// StageMenu1, 9 gives level 10 on StageMenu2, and 40 gives level 41 on StageMenu5.
    /// </summary>
    [Theory]
    [InlineData(0, "StageMenu1")]
    [InlineData(9, "StageMenu2")]
    [InlineData(40, "StageMenu5")]
    public void PlayOpensTheStageMenuHoldingTheNextLevel(int mlc, string menu)
    {
        Host.Boot();
        PlayerPrefs.SetInt("mlc", mlc);

        // The argument is StageMenu1 in every case, so the screen reached is expected to follow
        // the saved count, not the name passed.
        Host.Find<ClickVoids>("MenuButtons").Playy("StageMenu1");
        // The exit parameter is expected to be set at once, before any engine time passes.
        Assert.Equal(3f, Host.Find<Animator>("Menu").GetFloat("exit"));
        // The load is expected to come between 0.9 and 1.1 seconds after the press: the main menu
        // is still loaded here, and the stage menu 0.2 seconds later.
        Engine.Run(0.9f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal(menu, Application.loadedLevelName);
    }

    [Fact]
    public void ChangeSceneOpensTheNamedScreen()
    {
        Host.Boot();
        Host.Find<ClickVoids>("MenuButtons").ChangeScene("Shop");
        Engine.Run(1.1f);
        Assert.Equal("Shop", Application.loadedLevelName);
    }

    [Fact]
    public void PowerUpsCostCandyAddOneAndRefreshTheLabelsButNotWhenShort()
    {
        Host.Boot();
        PlayerPrefs.SetInt("score", 3600);
        Host.Load("Shop");
        ClickVoids shop = Host.Find<ClickVoids>("PowerUps");

        // A clock costs 200 here, so 3600 becomes 3400, and the CandyText label is expected to
        // show the new score at once.
        shop.buyClock();
        Assert.Equal(3400, Host.Score);
        Assert.Equal(1, PlayerPrefs.GetInt("clock"));
        Assert.Equal("3400", Host.Text("CandyText"));
        shop.buyLife();
        Assert.Equal(1, PlayerPrefs.GetInt("life"));
        Assert.Equal("1", Host.Text("LifeText"));
        shop.buyGun();
        shop.buyPent();
        shop.buyLaser();
        Assert.Equal(0, Host.Score);
        Assert.Equal(new[] { 4, 4, 4 }, new[] { PlayerPrefs.GetInt("gun"), PlayerPrefs.GetInt("pent"), PlayerPrefs.GetInt("laser") });

        // With the score at 0, both purchases are expected to be refused and to leave their counts
        // as they were.
        shop.buyClock();
        shop.buyLaser();
        Assert.Equal(0, Host.Score);
        Assert.Equal(1, PlayerPrefs.GetInt("clock"));
        Assert.Equal(4, PlayerPrefs.GetInt("laser"));
    }

    [Fact]
    public void CandyPacksPayNothingUnpaidAndEachPaidPackOnceWithItsAmount()
    {
        Host.Boot();
        Host.Load("Shop");
        ShopVoidHandler shop = Host.Find<ShopVoidHandler>("ShopVoidHandler");
        Action[] buttons = { shop.buy1000sugar, shop.buy5000sugar, shop.buy10000sugar, shop.buy50000sugar, shop.buy7500sugar };
        // These are the amounts expected from each button in turn, and they differ from the button
        // names after the first: buy5000sugar pays 2200, buy10000sugar 3900 and buy50000sugar
        // 5600.
        int[] candy = { 1000, 2200, 3900, 5600, 7500 };

        foreach (Action buy in buttons)
        {
            // With SoomlaStore.MarketPays left false by Host.Boot, none of these presses is
            // expected to pay, and the score is expected to stand at 10 afterwards.
            buy();
        }
        Engine.Run(0.2f);
        Assert.Equal(10, Host.Score);

        SoomlaStore.MarketPays = true;
        for (int i = 0; i < buttons.Length; i++)
        {
            int before = Host.Score;
            buttons[i]();
            // Each paid pack is checked on its own, with 0.2 seconds for the payment to arrive
            // before the score is compared with its value before the press.
            Engine.Run(0.2f);
            Assert.Equal(before + candy[i], Host.Score);
            Assert.Equal("" + Host.Score, Host.Text("CandyText"));
        }
    }

    [Fact]
    public void StageButtonsOpenUpToTheNextLevelAndLoadTheirStage()
    {
        Host.Boot();
        // With mlc at 3, Level1 to Level4 are expected to be interactable and Level5 to Level9
        // not, so the next unplayed level is open.
        PlayerPrefs.SetInt("mlc", 3);
        Host.Load("StageMenu1");

        for (int i = 1; i <= 9; i++)
        {
            Assert.Equal(i <= 4, Host.Find<Button>("Level" + i).interactable);
        }
        // GoToLevel is expected to save the chosen level under "level" and to load stage4 within
        // 1.1 seconds.
        Host.Find<LevelButton>("Level4").GoToLevel();
        Engine.Run(1.1f);
        Assert.Equal(4, PlayerPrefs.GetInt("level"));
        Assert.Equal("stage4", Application.loadedLevelName);
    }

    [Fact]
    public void StageMenuTwoShowsGlobalLevelNumbers()
    {
        Host.Boot();
        Host.Load("StageMenu2", 0.5f);
        // The first Text among the button object and its children is the label, and on the second
        // menu Level4 is expected to read 13, that is 9 + 4.
        Text label = GameObject.Find("Level4").GetComponentsInChildren<Text>()[0];
        Assert.Equal("13", label.text);
    }

    [Fact]
    public void MuteTogglesTheMusicPersistsAndSilencesEffects()
    {
        Host.Boot();
        Audio audio = Host.Find<Audio>("Sounds");

        // After the mute press, the click played next is expected to leave Sound5 silent, and
        // Sound0 is expected to be stopped too.
        audio.muteButton();
        audio.click();
        Assert.False(Host.Find<AudioSource>("Sound0").isPlaying);
        Assert.False(Host.Find<AudioSource>("Sound5").isPlaying);
        Assert.Equal(1, PlayerPrefs.GetInt("mute"));

        // Booting again without clearing prefs checks that the saved mute is read back: Sound0
        // stays silent until a second press unmutes it.
        Levels.Boot();
        Assert.False(Host.Find<AudioSource>("Sound0").isPlaying);
        Host.Find<Audio>("Sounds").muteButton();
        Host.Find<Audio>("Sounds").click();
        Assert.True(Host.Find<AudioSource>("Sound0").isPlaying);
        Assert.True(Host.Find<AudioSource>("Sound5").isPlaying);
        Assert.Equal(0, PlayerPrefs.GetInt("mute"));
    }

    [Fact]
    public void EachSoundPlaysTheSourceWithItsAudioIndexWhateverTheChildOrder()
    {
        Host.Boot();
        GameObject sounds = new GameObject("Reversed");
        Audio audio = sounds.AddComponent<Audio>();
        AudioSource[] byIndex = new AudioSource[10];
        // The children are created from index 9 down to 0, so their order under the parent runs
        // opposite to their audioIndex values. bulletShot is then expected to play the sources
        // with indexes 0 and 1 and to leave 8 and 9 silent.
        for (int i = 9; i >= 0; i--)
        {
            GameObject source = new GameObject("Reversed" + i);
            // With worldPositionStays false, each child keeps its local position under the new
            // parent.
            source.transform.SetParent(sounds.transform, false);
            byIndex[i] = source.AddComponent<AudioSource>();
            source.AddComponent<audioIndex>().indexN = i;
        }

        Host.Load("MainMenu");
        audio.bulletShot();
        Assert.True(byIndex[0].isPlaying);
        Assert.True(byIndex[1].isPlaying);
        Assert.False(byIndex[9].isPlaying);
        Assert.False(byIndex[8].isPlaying);
    }

    [Fact]
    public void BackReturnsToMainMenuFromAStageAndQuitsFromMainMenu()
    {
        Host.Stage(1, 0.5f);
        // Escape on a stage is expected to return to the main menu without asking to quit, and a
        // second Escape there sets Application.quitRequested.
        Input.PressKey(KeyCode.Escape);
        Engine.Run(0.1f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.False(Application.quitRequested);

        Input.PressKey(KeyCode.Escape);
        Engine.Run(0.1f);
        Assert.True(Application.quitRequested);
    }
}
