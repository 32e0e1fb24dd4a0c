/*
 * On Start, initializes Unity Ads with each platform ID whose flag is set, but only if less than
 * five seconds of play have passed.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class unityAdsInt : MonoBehaviour {

	public bool android = false;
	public bool ios = true;

	public string androidId = "YOUR_ANDROID_GAME_ID";
	public string iosId = "YOUR_IOS_GAME_ID";

	// Use this for initialization
	void Start () {
		
		if (Time.time < 5) {
			if (android) {
				Advertisement.Initialize (androidId);
			}
			if (ios) {
				Advertisement.Initialize (iosId);
			}
		}
	}
}
