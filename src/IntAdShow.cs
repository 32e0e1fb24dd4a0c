using UnityEngine;
using ChartboostSDK;
/// <summary>
/// Shows one Chartboost interstitial per scene as soon as it is cached.
/// </summary>
public class IntAdShow : MonoBehaviour {

    bool showint;


    // Use this for initialization
    void Start () {

        Chartboost.cacheInterstitial(CBLocation.Default);

    }

    // Update is called once per frame
    void Update () {
        // showint makes sure the interstitial is shown at most once per scene.
        if (Chartboost.hasInterstitial(CBLocation.Default) && !showint)
        {
            Chartboost.showInterstitial(CBLocation.Default);
            showint = true;
        }
    }
}
