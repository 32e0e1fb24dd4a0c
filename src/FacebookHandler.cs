/*
 * Drives the Facebook login and post buttons and a once-per-day sharing reward, plus a rating-page
 * action and a page link. Start finds the buttons and reads the UTC date as a number, and
 * checkttimead raises givefbreward when that number differs from the saved "dayfb". Update enables
 * the post button while the reward is due. It pays Reward into "score" once the
 * InteractiveConsole's CheckResault equals "o" or "d", and givereward then saves today's date.
 */
using UnityEngine;
using Facebook.Unity;
using System.Collections.Generic;
using Soomla.Profile;
using UnityEngine.UI;
using System;



public class FacebookHandler : ConsoleBase

{
    public GameObject console;

    InteractiveConsole inter;

    /// <summary>
    /// Holds the time of the last rating-page open; it is set in Start, so rateapp does nothing
    /// during the first 2 seconds.
    /// </summary>
    float ratetime;

    int time;
    int dayI;


    int saveddayfb;
    int onlyoncefb;
    bool givefbreward;

    public GameObject PBobj;
    public GameObject LBobj;

    Button PostButton;
    Button LoginButton;

    Transform LBtrans;

    string d = "d";
    string o = "o";
    public int Reward = 300;

    void Awake()
    {
        // Resolved in Awake so that inter is set before Start and Update read it.
        console = GameObject.Find("Interactive Console");
        inter = console.GetComponent<InteractiveConsole>();

    }
    // Use this for initialization
    void Start () {
        ratetime = Time.time;
        PBobj = GameObject.Find("FBPost");
        LBobj = GameObject.Find("FBLogin");
        PostButton = PBobj.GetComponent<Button>();
        LoginButton = LBobj.GetComponent<Button>();
        LBtrans = LBobj.GetComponent<Transform>();
        myFBint();
        gettime();
    }



    // Update is called once per frame
    void Update () {

        handlebuttons();




        if (givefbreward)
        {
            PostButton.interactable = true;
        }
        else
        { 
            PostButton.interactable = false;
        }
        // Both branches clear givefbreward right after paying, so a result that stays "o" or "d"
        // across frames pays only once.
        if (givefbreward && inter.CheckResault == o)
        {
            Debug.Log("give reward o ");
            givereward();
            givefbreward = false;
            PostButton.interactable = false;
        }
        if (givefbreward && inter.CheckResault == d)
        {
            givereward();
            givefbreward = false;
            PostButton.interactable = false;

        }
    }

    public void login()
    {
        if (FB.IsInitialized)
        {
            myFbLogIn();
        }

    }
    public void post()
    {
        if (FB.IsLoggedIn)
        {
            inter.myFeed();
        }


    }

    void givereward()
    {
        var score = PlayerPrefs.GetInt("score");
        var added = score + Reward;
        PlayerPrefs.SetInt("score", added);

        settimead();

        GameObject[] labels = GameObject.FindGameObjectsWithTag("candyt");

        foreach (GameObject label in labels)
        {
            Text text = label.GetComponent<Text>();
            text.text = "" + added;

        }
    }

    void handlebuttons()
    {
        if (FB.IsLoggedIn)
        {
            // Once the player is logged in, the login button is moved off-screen to y = 1000
            // rather than disabled.
            Vector3 pos = LBtrans.position;
            pos.y = 1000;
            LBtrans.position = pos;
        }

        if (FB.IsInitialized)
        {
            LoginButton.interactable = true;
        }
        else
        {
            LoginButton.interactable = false;
        }
    }

    void gettime()
    {

        DateTime myDate = DateTime.UtcNow;

        string month = DateTime.UtcNow.ToString("yyyyMMddHHmmss");
        

        // Remove(0,2) drops the century, leaving yyMMddHHmmss, and Remove(6,6) keeps the first six
        // digits, yyMMdd, which fit in an int.
        string day = month.Remove(0, 2);
        day = day.Remove(6, 6);

      

        dayI = System.Convert.ToInt32(day);
      

        saveddayfb = PlayerPrefs.GetInt("dayfb");
       

        Debug.LogError( " day " + dayI);
        Debug.LogError("prefs  day " + saveddayfb);
        checkttimead();
    }
    void checkttimead()
    {

        // The whole date (yyMMdd) is compared, so any day other than the saved one gives the
        // reward.
        if ( dayI != saveddayfb && onlyoncefb == 0)
        {
            onlyoncefb = 1;
            givefbreward = true;
        }

    }
    void settimead()
    {
      
        PlayerPrefs.SetInt("dayfb", dayI);
    }


    public void rateapp()
    {
        // Opening the rating page is throttled to once per 2 seconds of game time.
        if(Time.time -ratetime > 2.0f)
        {
            ratetime = Time.time;
            Debug.Log("clicked appstore");
            SoomlaProfile.OpenAppRatingPage();
        }
    }
    public void facebookPage()
    {
        Application.OpenURL("https://m.facebook.com/welreza");
    }


}
