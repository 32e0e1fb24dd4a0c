/*
 * Runs the end-of-level screen and its buttons. Unless isButton is set, Start saves the player's
 * BonusHandler counts, plays the end sound, caches a Chartboost interstitial that Update shows
 * once, and on a win may unlock the next level. The button methods reset Time.timeScale and load
 * scenes by the saved "level".
 */
using UnityEngine;
using ChartboostSDK;
using GoogleMobileAds.Api;
using GoogleMobileAds.Api.Mediation;
using GoogleMobileAds.Api.Mediation.UnityAds;
using GoogleMobileAds.Common;
public class WinVoids : MonoBehaviour
{

    int level;

    bool pause;
    public bool nothing;

    public bool isWin;
    public bool isButton;
    Audio audio;

    bool showint;

    void Start() {

       

        if (!isButton)
        { 
       Chartboost.cacheInterstitial(CBLocation.Default);



        GameObject player = GameObject.Find("Player");

        BonusHandler bns = player.GetComponent<BonusHandler>();
        // A life count below zero is stored as 0.
        if (bns.life <= -1)
        {
            bns.life = 0;
        }
        PlayerPrefs.SetInt("life", bns.life);
        PlayerPrefs.SetInt("score", bns.score);
        PlayerPrefs.SetInt("gun", bns.gun);
        PlayerPrefs.SetInt("laser", bns.laser);
        PlayerPrefs.SetInt("pent", bns.pent);
        PlayerPrefs.SetInt("clock", bns.clock);


        GameObject sounds = GameObject.Find("Sounds");
        audio = sounds.GetComponent<Audio>();
        audio.gameEnd();

        level = PlayerPrefs.GetInt("level");
        if (isWin)
        { 
        int mlc = PlayerPrefs.GetInt("mlc");
        // Pays only for the first level not yet recorded in "mlc": with mlc 4 and level 5, mlc
        // becomes 5 and score gains 200, but replaying level 5 later finds mlc 5 and pays nothing.
        if (mlc == level - 1)
        {
            PlayerPrefs.SetInt("mlc", level);

            // Score was just written from bns.score, so the 200 is added to this run's total.
            int score = PlayerPrefs.GetInt("score");
            score = score + 200;
                PlayerPrefs.SetInt("score", score);
                }
        }
        }
        Invoke("getAudio", 0.3f);
             

    }

    void Update()
    {
        if (Chartboost.hasInterstitial(CBLocation.Default) && !showint && !isButton)
        {
            Chartboost.showInterstitial(CBLocation.Default);
            showint = true;
        }
    }

    void getAudio()
    {
        GameObject sounds = GameObject.Find("Sounds");
        audio = sounds.GetComponent<Audio>();
    }


    public void stopTime()
    {
        Time.timeScale = 0.0f;
    }


    public void TryAgain()
    {
        audio.click();
        // Invoke runs on scaled time, so timeScale must be back at 1 for setlevell to fire after
        // pausing.
        Time.timeScale = 1.0f;
        Invoke("setlevell", 1.0f);
    }
    void setlevell()
    {
        // Scene names are "Stage" followed by the level number, so level 3 loads Stage3.
        Application.LoadLevel("Stage" + level);
    }

    public void NextLevel()
    {
        audio.click();
        Time.timeScale = 1.0f;
        level++;
        
        PlayerPrefs.SetInt("level", level);
        Invoke("setlevell", 1.0f);


    }

    public void MainMenu()
    {
        audio.click();
        Time.timeScale = 1.0f;
        Application.LoadLevel("MainMenu");
    }

    public void pausee()
    {
        audio.click();
        if (pause)
        {
            Time.timeScale = 1.0f;
            pause = false;
        }
        else {

            Time.timeScale = 0.0f;
            pause = true;
        }
    }
    public void Mute()
    {
        audio.click();
        audio.muteButton();
    }
}
