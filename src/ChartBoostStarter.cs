/*
 * Offers a once-per-day rewarded video that adds RewardSugar to the saved "score". Start reads the
 * current UTC date and the stored date of the last paid ad, and checkttimead raises giveadreward
 * once the calendar day has moved on. ShowVideoVoid tries Chartboost first when its video is
 * cached and falls back to Unity Ads. Update enables the ad button only while a reward is due and
 * one network is ready. Either network's completion callback pays out, stores today's date and
 * refreshes the "candyt" labels.
 */
using UnityEngine;
using ChartboostSDK;
using Soomla.Store;
using UnityEngine.UI;
using System;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using GoogleMobileAds.Api.Mediation;
using GoogleMobileAds.Api.Mediation.UnityAds;
using GoogleMobileAds.Common;

using AudienceNetwork;
public class ChartBoostStarter : MonoBehaviour {

    public int RewardSugar = 300;

    public bool AdReady;
    ShowOptions options;

    public GameObject adbutton;
    Button btn;

    /// <summary>
    /// Set on the first payout so a second completion callback in the same session cannot pay
    /// again.
    /// </summary>
    bool rewardonce;

    int time;
    int hourI;
    int monthI;
    int dayI;
    int yearI;

    int savedhourad;
    int savedmonthad;
    int saveddayad;
    int savedYearad;

    /// <summary>
    /// Latches checkttimead so giveadreward is raised at most once per component lifetime.
    /// </summary>
    int onlyoncead;
    bool giveadreward;

    bool unityadsdelay;
    bool unityadready;

    /// <summary>
    /// These are paired with the removals in OnDisable so the static Chartboost events stop calling
    /// into a disabled component.
    /// </summary>
    void OnEnable()
    {
        Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;
        Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
    }



    // Use this for initialization
    void Start () {


        options = new ShowOptions();
        options.resultCallback = AdCallbackHandler;


        // A zero "adin" value marks a first launch; setoninstall seeds the saved ad date and sets
        // the flag to 1 so this branch runs once.
        int dana = PlayerPrefs.GetInt("adin");
        if (dana == 0)
        {
            setoninstall();
        }
        gettime();

        adbutton = GameObject.Find("AdButton");
        btn = adbutton.GetComponent<Button>();

        // When the video has loaded, didCacheRewardedVideo sets AdReady.
        Chartboost.cacheRewardedVideo(CBLocation.Default);
    }






    void gettime()
    {

        DateTime myDate = DateTime.UtcNow;

        // The stamp has a fixed width of 14 digits, so slicing by position is stable: year is
        // characters 0-3, month 4-5, day 6-7 and hour 8-9.
        string month = DateTime.UtcNow.ToString("yyyyMMddHHmmss");
        string hour = month.Remove(0, 8);
        // Remove(0,8) leaves the six characters HHmmss, and Remove(2,4) drops mmss, leaving HH.
        hour = hour.Remove(2, 4);

        string day = month.Remove(0, 6);
        day = day.Remove(2, 6);

        string monthh = month.Remove(0, 4);
        monthh = monthh.Remove(2, 8);

        string years = month.Remove(4, 10);


        hourI = System.Convert.ToInt32(hour);
        dayI = System.Convert.ToInt32(day);
        monthI = System.Convert.ToInt32(monthh);
        yearI = System.Convert.ToInt32(years);

        savedhourad = PlayerPrefs.GetInt("hourad");
        saveddayad = PlayerPrefs.GetInt("dayad");
        savedmonthad = PlayerPrefs.GetInt("monthad");
        savedYearad = PlayerPrefs.GetInt("yearad");

        Debug.LogError("hour " + hourI + " day " + dayI + " Month " + monthI + " year " + yearI);
        Debug.LogError("prefs hour " + savedhourad + " day " + saveddayad + " Month " + savedmonthad + " year " + savedYearad);
        checkttimead();
    }
    void checkttimead()
    {
        // Compares year, then month, then day, and ignores the hour, so a reward is due as soon as
        // the UTC date passes the saved one; an equal or earlier date leaves giveadreward false.
        if (yearI > savedYearad && onlyoncead == 0 )
        {
            onlyoncead = 1;
            giveadreward = true;
        }

        if (yearI == savedYearad && monthI > savedmonthad && onlyoncead == 0 )
        {
            onlyoncead = 1;
            giveadreward = true;
        }

        if (yearI == savedYearad && monthI == savedmonthad && dayI > saveddayad && onlyoncead == 0)
        {
            onlyoncead = 1;
            giveadreward = true;
        }

    }
    void settimead()
    {
        // Records the date of the paid ad so checkttimead on a later Start withholds the reward
        // until the next UTC day.
        PlayerPrefs.SetInt("hourad", hourI);
        PlayerPrefs.SetInt("dayad", dayI);
        PlayerPrefs.SetInt("monthad", monthI);
        PlayerPrefs.SetInt("yearad", yearI);
    }


    void setoninstall()
    {
        int rand = 0;
        PlayerPrefs.SetInt("hourad", rand);
        PlayerPrefs.SetInt("dayad", dayI);
        PlayerPrefs.SetInt("monthad", monthI);
        PlayerPrefs.SetInt("yearad", yearI);

        rand = 1;
        PlayerPrefs.SetInt("adin", rand);
    }

    // Update is called once per frame
    void Update () {



        // isReady is polled every frame, but unityadsdelay lets this branch fire only once; Unity
        // Ads then counts as ready 3 seconds later.
        if (Advertisement.isReady("rewardedVideoZone") && !unityadsdelay)
        {
            unityadsdelay = true;
            Invoke("setUnityAds", 3.0f);
            
        }

        // && binds tighter than ||, so this reads giveadreward && (AdReady || unityadready).
        if (AdReady && giveadreward||giveadreward&& unityadready)
        {
            btn.interactable = true;
            }
        else
        {
            btn.interactable = false;
        }
	}




    void setUnityAds()
    {
        unityadready = true;
    }
    //rewarded video show
    public void ShowVideoVoid()
    

    {
        
        // AdReady is set only by the Chartboost cache callback; otherwise the Unity Ads zone is
        // shown, and its result arrives in AdCallbackHandler through options.
        if (AdReady)
        {
            Chartboost.showRewardedVideo(CBLocation.Default);
        }
        else
        {
            Advertisement.Show("rewardedVideoZone", options);
        }
      
    }
    void AdCallbackHandler(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                //Reward
                Debug.LogError("unity ads finished");
                // Only a finished view pays; skipped and failed results only log.
                if (giveadreward && !rewardonce )
            {

                var score = PlayerPrefs.GetInt("score");
                var added = score + RewardSugar;
                PlayerPrefs.SetInt("score", added);

                rewardonce = true;
                giveadreward = false;
                btn.interactable = false;
                settimead();
                GameObject[] labels = GameObject.FindGameObjectsWithTag("candyt");

                foreach (GameObject label in labels)
                {
                    Text text = label.GetComponent<Text>();
                    text.text = "" + added;

                }
            }
                break;
            case ShowResult.Skipped:
                Debug.LogError("unity ads skipped");
                break;
            case ShowResult.Failed:
                Debug.LogError("unity ads faild");
                break;
        }
    }

    void didCompleteRewardedVideo(CBLocation location, int reward)
    {
        Debug.Log(string.Format("didCompleteRewardedVideo: reward {0} at location {1}", reward, location));

        // The reward amount passed in by Chartboost is only logged; this method pays RewardSugar.
        if (giveadreward && !rewardonce)
        {

            var score = PlayerPrefs.GetInt("score");
            var added = score + RewardSugar;
            PlayerPrefs.SetInt("score", added);

            rewardonce = true;
            giveadreward = false;
            btn.interactable = false;
            settimead();
            GameObject[] labels = GameObject.FindGameObjectsWithTag("candyt");

            foreach (GameObject label in labels)
            {
                Text text = label.GetComponent<Text>();
                text.text = "" + added;

            }
        }

    }
    void didCacheRewardedVideo(CBLocation location)
    {
        Debug.Log("didCacheRewardedVideo: " + location);
        AdReady = true;
    }


    void OnDisable()
    {
        Chartboost.didCacheRewardedVideo -= didCacheRewardedVideo;
        Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
    }
}
