/*
 * Trigger at the bottom of the field that removes balls and kill bricks falling into it. A lost
 * ball schedules checkEnd one second later, which counts the balls still tagged in the scene. If
 * bricks remain and no ball is left, a life is spent. BonusHandler then serves new balls, or, once
 * lives drop below zero, the lost-game prefab is spawned a single time.
 */
using UnityEngine;

public class BottonColliderScript : MonoBehaviour {

    int balln;
    BonusHandler bns;
    bool once;

    GameObject lost;
    BrickCounter brc;

	void Start () {

        GameObject ObjBrc = GameObject.Find("BrickCounter");
        brc = ObjBrc.GetComponent<BrickCounter>();
        lost = (GameObject)Resources.Load("Offline/LostGame", typeof(GameObject));

        GameObject player = GameObject.Find("Player");
        bns = player.GetComponent<BonusHandler>();
	}

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.tag == "ball")
        {
            Destroy(collider.gameObject);
            // The delay gives the destroyed ball time to leave the scene before checkEnd counts
            // the remaining balls.
            Invoke("checkEnd", 1f);
        }
        if (collider.gameObject.tag == "killbrick")
        {
            Destroy(collider.gameObject);
        }
    }

    void checkEnd()
    {
        GameObject[] balls = GameObject.FindGameObjectsWithTag("ball");
        foreach (GameObject ball in balls)
        {
            balln++;
            Debug.Log(balln);
        }

        if (brc.BricksN > 0)
        {
            if (balln <= 0)
            {
                bns.life--;

                if (bns.life < 0)
                {
                    // The once flag and the shared win and lost flags keep the lost screen from
                    // spawning twice or after a win.
                    if (once == false && bns.win == false && bns.lost == false)
                    {
                        bns.lost = true;
                        once = true;
                        Instantiate(lost, lost.transform.position, lost.transform.rotation);
                    }
                }
                else
                {
                    bns.NewBalls();
                }
            }
            // balln is a field, so it must go back to zero here or the next check would start from
            // the old count.
            balln = 0;
        }
    }
}
