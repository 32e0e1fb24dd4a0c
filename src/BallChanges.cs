/*
 * Each ball polls the player's PlayerBonuses flags every half second. When a flag is set, the ball
 * clears it and applies the bonus to every ball and paddle segment at once. Fast and slow scale
 * paddle pushes and ball speed, pent restores base speed for a limited time, and multiball clones
 * this ball twice. Each mode tints the balls and leaves a trail of spawned effect prefabs while
 * its flag stays true.
 */
using UnityEngine;
using System.Collections;

public class BallChanges : MonoBehaviour {
	public PlayerBonuses plb;
	public Rigidbody2D body;
	public SpriteRenderer rnd;
	bool slowballe;
	bool fastballe;
	public bool pentballe;
	GameObject sloweffect;
	GameObject fasteffect;
	GameObject penteffect;
	GameObject ball;
	Vector2 startV;
	public float pentTime;
	public float pentTMax = 8.0f;
	public float offset = 0.2f;
	void Start(){
		GameObject p = GameObject.Find("prefabs");
		loadprefab l = p.GetComponent<loadprefab> ();
		sloweffect = l.sloweffect;
		fasteffect = l.fasteffect;
		penteffect = l.penteffect;
		ball = gameObject;
		rnd = gameObject.GetComponent<SpriteRenderer>();
		GameObject player = GameObject.Find ("Player");
		plb = player.GetComponent<PlayerBonuses> ();
		body = gameObject.GetComponent<Rigidbody2D> ();
		// A ball present at level start waits 3.05 s before reading its velocity. A ball spawned
		// later, such as a multiball clone, starts from a fixed (3, 3) and reads almost at once.
		if (Time.timeSinceLevelLoad < 1.0f) {
			Invoke("getV",3.05f);		
		}else{
			startV = new Vector2(3.0f ,3.0f);
			Invoke("getV",0.02f);
		}
	}

	void getV(){
		StartCoroutine(BallsType(1.0f));
		// BallsType runs up to its first yield before this line, so on its first pass any set flag
		// scales the previous startV, not the current velocity.
		startV = body.velocity;
	}


	IEnumerator BallsType (float f)
	{

		// Clearing the flag first means only the first ball to poll applies the bonus, even though
		// every ball runs this loop. Paddle forces are reset to their base before scaling, so
		// repeated bonuses don't compound. Every ball gets this ball's startV, so (2, 3) becomes
		// (3, 4.5).
		if (plb.fastball) {
			plb.fastball=false;
			GameObject[] hits = GameObject.FindGameObjectsWithTag("player");
			GameObject[] balls = GameObject.FindGameObjectsWithTag("ball");
			foreach(GameObject h in hits){
				BallHitAngle bhit = h.GetComponent<BallHitAngle>();
				bhit.forceX =bhit.startx;
				bhit.forceY = bhit.starty;
				bhit.forceX *= 1.5f;
				bhit.forceY *= 1.5f;
			}
			foreach(GameObject b in balls){
				Rigidbody2D ballBody = b.GetComponent<Rigidbody2D>();
				SpriteRenderer ballRenderer = b.GetComponent<SpriteRenderer>();
				BallChanges bch = b.GetComponent<BallChanges>();
				ballBody.velocity = startV;
				ballBody.velocity *=1.5f;
				ballRenderer.color = new Color(1.0f,0.31f,0.31f,1);
				// Clearing the other two mode flags stops their trail coroutines at their next
				// tick.
				bch.fastballe=true;bch.slowballe = false;bch.pentballe = false;
				bch.startfast();
			}
		}

		if (plb.slowball) {
			plb.slowball=false;
			GameObject[] hits = GameObject.FindGameObjectsWithTag("player");
			GameObject[] balls = GameObject.FindGameObjectsWithTag("ball");
			foreach(GameObject h in hits){
				BallHitAngle bhit = h.GetComponent<BallHitAngle>();
				bhit.forceX = bhit.startx;
				bhit.forceY = bhit.starty;
				bhit.forceX *= 0.6f;
				bhit.forceY *= 0.6f;
			}
			foreach(GameObject b in balls){
				Rigidbody2D ballBody = b.GetComponent<Rigidbody2D>();
				SpriteRenderer ballRenderer = b.GetComponent<SpriteRenderer>();
				BallChanges bch = b.GetComponent<BallChanges>();
				ballBody.velocity = startV;
				ballBody.velocity *= 0.6f;
				ballRenderer.color = new Color(0.5f,0.5f,1,1);
				bch.fastballe=false;bch.slowballe = true;bch.pentballe = false;
				bch.startslow();
			}
		}
		if (plb.multiball) {
			plb.multiball=false;

			// The clones appear offset to the right, and to the right and up, from this ball, and
			// each runs its own Start.
			Vector3 pos = transform.position;
			pos.x+=offset;
			Instantiate (ball, pos, transform.rotation);
			pos.y+=offset;
			Instantiate (ball, pos, transform.rotation);

		}
		if (plb.pentball) {
			plb.pentball=false;
			GameObject[] hits = GameObject.FindGameObjectsWithTag("player");
			GameObject[] balls = GameObject.FindGameObjectsWithTag("ball");
			foreach(GameObject h in hits){
				BallHitAngle bhit = h.GetComponent<BallHitAngle>();
				bhit.forceX =bhit.startx;
				bhit.forceY = bhit.starty;
			}
			foreach(GameObject b in balls){
				Rigidbody2D ballBody = b.GetComponent<Rigidbody2D>();
				SpriteRenderer ballRenderer = b.GetComponent<SpriteRenderer>();
				BallChanges bch = b.GetComponent<BallChanges>();
				ballBody.velocity = startV;
				ballRenderer.color = new Color(1.0f,0.5f,0,1);
				bch.fastballe=false;bch.slowballe = false;bch.pentballe = true;
				// pentBallEffect measures pentTMax from this timestamp.
				bch.pentTime = Time.time;
				bch.startpent();
			}
		}

		// The 0.5 s wait bounds how long a set flag can go unnoticed.
		yield return new WaitForSeconds(0.5f);
	
		restart ();
	}

	void restart(){
		StartCoroutine (BallsType(1.0f));

	}

	public void startslow(){
		StartCoroutine(slowBallEffect(1.0f));

	}
	public void startfast(){
		StartCoroutine(fastBallEffect(1.0f));
	}
	public void startpent(){
		StartCoroutine(pentBallEffect(1.0f));
	}


	/// <summary>
	/// Spawns a trail effect every 0.1 s and reschedules itself while slowballe stays true.
	/// </summary>
	IEnumerator slowBallEffect(float f){
		Instantiate (sloweffect,transform.position,transform.rotation);
		yield return new WaitForSeconds(0.1f);
		if (slowballe) {
			StartCoroutine(slowBallEffect(1.0f));		
		}
	}
	IEnumerator fastBallEffect(float f){
		Instantiate (fasteffect,transform.position,transform.rotation);
		yield return new WaitForSeconds(0.05f);
		if (fastballe) {
			StartCoroutine(fastBallEffect(1.0f));		
		}
	}

	IEnumerator pentBallEffect(float f){
		Instantiate (penteffect,transform.position,transform.rotation);
		yield return new WaitForSeconds(0.1f);
		// After pentTMax seconds, 8 by default, the mode ends and the tint returns to white.
		if (Time.time - pentTime > pentTMax) {
		   pentballe=false;
		   rnd.color = new Color(1.0f,1.0f,1,1);
		}
		if (pentballe) {
			StartCoroutine(pentBallEffect(1.0f));		
		}
	}
}
