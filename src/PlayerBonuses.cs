/*
 * Handles pickups, identified by tag, that enter this object's trigger. Speed and ball pickups
 * only raise public flags. Weapon, life and clock pickups raise counters on the BonusHandler of
 * this GameObject, and size pickups set an absolute scale. Each candy adds 10 points and feeds a
 * combo counter, and a multiball pickup checks half a second later for at least three balls before
 * spawning the ballmania prefab for 20 points.
 */
using UnityEngine;
using Facebook.Unity;
public class PlayerBonuses : MonoBehaviour {

    public bool fastball;
	public bool slowball;
	public bool multiball;
	public bool pentball;
    bool isSmall;
    bool isBig;
    /// <summary>
    /// Counts the candies in the current combo; it resets when more than 5 seconds pass between
    /// candies or after a combo pays.
    /// </summary>
    float localCandys;
    float candyTime1;
    GameObject Candys;
    GameObject Ballmania;
    Audio audio;





    void Start()
    {
		Candys = (GameObject)Resources.Load("Offline/candys" ,typeof(GameObject));
		Ballmania = (GameObject)Resources.Load("Offline/ballmania" ,typeof(GameObject));
       
        // The Sounds object is looked up 0.3 seconds after Start, and each pickup plays its sound
        // through audio.
        Invoke("getAudio", 0.3f);


    }
    void getAudio()
    {
        GameObject sounds = GameObject.Find("Sounds");
        audio = sounds.GetComponent<Audio>();
    }


    void startCandys()
    {
        // Example: a candy at t=10 makes the count 1, and one at t=13, within 5 seconds, makes it
        // 2. That spawns the candys prefab, resets the count and adds 20, so the two candies are
        // worth 40 in total.
        if(localCandys>=2)
        {
            Instantiate(Candys, Candys.transform.position, Candys.transform.rotation);
            localCandys = 0;
            BonusHandler bns = this.gameObject.GetComponent<BonusHandler>();
            bns.score += 20;
        }
    }
    void startBallmania()
    {
        int number = 0;
        // The loop only counts the array, so number ends equal to balls.Length.
        GameObject[] balls = GameObject.FindGameObjectsWithTag("ball");

        foreach (GameObject ball in balls)
        {
          number++;
        }

        if(number >= 3)
        {
		     Instantiate(Ballmania, Ballmania.transform.position, Ballmania.transform.rotation);
             BonusHandler bns = this.gameObject.GetComponent<BonusHandler>();
             bns.score += 20;
           

        }
    }

    void OnTriggerEnter2D(Collider2D collider)
    {


		if (collider.gameObject.tag == "fastballb")
        {
			fastball = true;
			audio.collectBonus();
            Destroy(collider.gameObject);

        }

		if (collider.gameObject.tag == "slowballb")
        {
			slowball = true;
			audio.collectBonus();
            Destroy(collider.gameObject);

        }

		if (collider.gameObject.tag == "multiballb")
        {
			multiball = true;
			audio.collectBonus();
            Destroy(collider.gameObject);

			// startBallmania runs 0.5 seconds later and counts the balls present at that moment.
			Invoke("startBallmania" ,0.5f);

        }
		if (collider.gameObject.tag == "pentballb")
        {
			pentball = true;
			audio.collectBonus();
            Destroy(collider.gameObject);

        }

        if (collider.gameObject.tag == "gunb")
        {
            BonusHandler bns = this.gameObject.GetComponent<BonusHandler>();
            bns.gun += 1;
            audio.collectBonus();
            bns.gunn();
            Destroy(collider.gameObject);

        }

        if (collider.gameObject.tag == "laserb")
        {
            BonusHandler bns = this.gameObject.GetComponent<BonusHandler>();
            bns.laser += 1;
            audio.collectBonus();
            bns.laserr();
            Destroy(collider.gameObject);

        }
        if (collider.gameObject.tag == "lifeb")
        {
            BonusHandler bns = this.gameObject.GetComponent<BonusHandler>();
            bns.life += 1;
            audio.collectBonus();
            Destroy(collider.gameObject);

        }
        if (collider.gameObject.tag == "timeb")
        {
            BonusHandler bns = this.gameObject.GetComponent<BonusHandler>();
            bns.clock += 1;
            audio.collectBonus();
            bns.clockc();
            Destroy(collider.gameObject);

        }
        if (collider.gameObject.tag == "wideb")
        {
            // Scale is set absolutely, so repeated size pickups do not stack: x becomes 0.5 for
            // wide and 0.2 for small.
            this.transform.localScale = new Vector3(0.5f , 0.35f, 1);
            Destroy(collider.gameObject);
            audio.collectBonus();
        }
        if (collider.gameObject.tag == "smallb")
        {
            this.transform.localScale = new Vector3(0.2f, 0.35f, 1);
            Destroy(collider.gameObject);
            audio.collectBonus();
        }
        if (collider.gameObject.tag == "candy")
        {
            audio.collectBonus();
            // If more than 5 seconds have passed since the previous candy, a new combo starts
            // before this candy is counted.
            if (Time.time - candyTime1 > 5)
            {
                localCandys = 0;
            }
            localCandys++;
            candyTime1 = Time.time;
            startCandys();
            Destroy(collider.gameObject);
            BonusHandler bns = this.gameObject.GetComponent<BonusHandler>();
            bns.score += 10;
           

        }
    }
}
