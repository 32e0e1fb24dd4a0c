using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Counts live scoring bricks and declares the win.
/// </summary>
public class BrickCounter : MonoBehaviour {

    public int BricksN; //brick number
    public int maxBricks; //the max brick number

    bool once;

    GameObject won;

    BonusHandler bns;

	// Use this for initialization
	void Start () {
        
        // Delayed so every brick's Start has counted itself first; if checked earlier the level
        // could count as already won.
        Invoke("setmaxbricks", 2f); //set max brick number after a bit of time

        won = (GameObject)Resources.Load("Offline/WonGame", typeof(GameObject));

        GameObject player = GameObject.Find("Player");
        bns = player.GetComponent<BonusHandler>();

	}

    void setmaxbricks() 
    {
        maxBricks = BricksN;
        StartCoroutine(check(1)); //start checking after setting max bricks
    }
	
	IEnumerator check(float i) {
        // No win if the loss was already set; once makes the win screen show only a single time.
        if (BricksN <= 0 && once == false && bns.lost ==  false)
        {
            bns.win = true;
            once = true;
            Instantiate(won, won.transform.position, won.transform.rotation);
        }
        yield return new WaitForSeconds(1f);
        StartCoroutine(check(1));
    }
}
