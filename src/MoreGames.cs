/*
 * Runs a button panel whose handlers all play a click through the Audio that Start looks up, so
 * Start must run before any press. Besides opening Chartboost more apps, a Facebook link or
 * closing the panel, four numbered buttons feed counters that checkb tests for a one-time
 * 300-point bonus.
 */
using UnityEngine;
using UnityEngine.UI;
using Soomla.Store.Example;


public class MoreGames : MonoBehaviour {
	
	private int count = 0;
	private int counttwo =0;
	private int countfour =0;
	private int countone =0;
	private Audio audio;

	public void resetb() {

		audio.click();
		count = 0;
		counttwo = 0;
		countfour = 0;
		countone = 0;
		
	}

	void giveReward() {
		// Once fr is set to 1 it stays so, so the bonus is paid only once.
		int fr = PlayerPrefs.GetInt ("fr");
		if (fr == 0) {
			PlayerPrefs.SetInt("fr",1);
			audio.superMove();
			int score = PlayerPrefs.GetInt("score");
			score += 300;
			PlayerPrefs.SetInt("score", score);
			
			GameObject[] labels = GameObject.FindGameObjectsWithTag("candyt");
			foreach (GameObject label in labels) {
				Text candy = label.GetComponent<Text>();
				candy.text = "" + score;
			}
			exit();

		}

	}

	public void checkb() {
		audio.click ();
		
		// Passes when one oneb, two twob and two fourb in any order are followed by oneb: count
		// reaches 6 on that press and jumps to 999999. Any threeb or extra press fails until
		// resetb.
		if (count == 999999 && countfour == 2 && counttwo == 2 && countone == 2) {
			giveReward();

		}
	}

	public void oneb () {
		audio.click ();
		count += 1;
		countone += 1;
		if (count == 6) {
			count = 999999;
		}
	}

	public void twob() {
		audio.click ();
		counttwo += 1;
		count += 1;
	}

	public void threeb() {
		audio.click ();
		count += 10;
	}

	public void fourb() {
		audio.click ();
		countfour += 1;
		count += 1;	
	}

	void Start() {
 		ChartboostSDK.Chartboost.cacheMoreApps(ChartboostSDK.CBLocation.Default);
		GameObject sounds = GameObject.Find("Sounds");
		audio = sounds.GetComponent<Audio> ();

	}

	public void exit() {
		audio.click ();
		GameObject moregames = GameObject.FindGameObjectWithTag ("moregames");
		Object.Destroy (moregames);
	}

	public void facebookpage() {
		audio.click();
		Application.OpenURL("fb://page/100000000000000");
	}

	public void moregames() {
		audio.click ();
		ChartboostSDK.Chartboost.showMoreApps(ChartboostSDK.CBLocation.Default);
	}

}
