/*
 * Keeps a UI label showing one counter from the player's BonusHandler, picked by whichever flag is
 * set in the inspector. Start finds the handler and the label, then GetText refreshes the text
 * every half second. If several flags are set, the last matching branch wins.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BonusNumbers : MonoBehaviour {

    public bool isGun;
    public bool isLaser;
    public bool isClock;
    public bool isPent;
    public bool isLife;
    public bool isCandy;

    private BonusHandler bns;
    Text txt;

	// Use this for initialization
	void Start () {
        GameObject player = GameObject.Find("Player");
        bns = player.GetComponent<BonusHandler>();
        txt = gameObject.GetComponent<Text>();

        StartCoroutine(GetText(1));
    }
	
	/// <summary>
	/// The coroutine starts a fresh copy of itself after each wait, so the refresh repeats until
	/// the object is destroyed.
	/// </summary>
	IEnumerator GetText (float i) {

        if (isGun)
        {
            txt.text = "" + bns.gun;
        }
        if (isLaser)
        {
            txt.text = "" + bns.laser;
        }
        if (isClock)
        {
            txt.text = "" + bns.clock;
        }
        if (isPent)
        {
            txt.text = "" + bns.pent;
        }
        if (isLife)
        {
            // A negative life count is shown as 0 instead of the raw value.
            if (bns.life < 0)
            {
                txt.text = "" + 0;
            }
            else
            {
                txt.text = "" + bns.life;
            }
        }
        if (isCandy)
        {
            txt.text = "" + bns.score;
        }

        yield return new WaitForSeconds(0.5f);
        StartCoroutine(GetText(1));
    }
}
