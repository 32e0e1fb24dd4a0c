/*
 * Runs the player's consumable bonuses and life count during a level. Start loads counts, life and
 * score from PlayerPrefs, spawns the back, pause and mute buttons, and fetches the Sounds audio
 * 0.3 s later. The methods ending in void play a click sound and call the matching action. Every
 * action is refused once the game is won or lost, or within 3.2 s of level load, and gun, laser
 * and pent also need a positive count. Touching a killbrick costs a life and destroys the brick.
 */
using UnityEngine;

public class BonusHandler : MonoBehaviour {

	public int gun;
	public int clock;
	public int laser;
	public int pent;
	public int score;
	GameObject gunpos1;
	GameObject gunpos2;
	GameObject LaserPos;
	GameObject[] balls;
	GameObject gunobj1;
	GameObject gunobj2;
	GameObject laserobj ;
	GameObject Smash;
	GameObject Ball;
	bool toClock;
	public bool win;
	public bool lost ;
	BonusHandler bns;
	GameObject lostGame;
	bool reduceLife;
	Audio audio;
	public int life =1;
	void Start () {
		bns = gameObject.GetComponent<BonusHandler> ();

		gun = PlayerPrefs.GetInt("gun");
		clock = PlayerPrefs.GetInt("clock");
		laser = PlayerPrefs.GetInt("laser");
		pent = PlayerPrefs.GetInt("pent");
		life = PlayerPrefs.GetInt ("life");
		score = PlayerPrefs.GetInt ("score");
		gunpos1 = GameObject.FindGameObjectWithTag ("gunpos1");
		gunpos2 = GameObject.FindGameObjectWithTag ("gunpos2");
		LaserPos = GameObject.Find("LaserPos");

		GameObject p = GameObject.Find("prefabs");
		loadprefab l = p.GetComponent<loadprefab> ();
		laserobj = l.laserobj;
		gunobj1 = l.gunobj1;
		gunobj2 = l.gunobj2;
		Smash = l.Smash;
		Ball = l.Ball;
		GameObject Back = l.Back;
		GameObject Pause = l.Pause;
		GameObject Mute = l.Mute;
		Instantiate (Back, Back.transform.position, Back.transform.rotation);
		Instantiate (Pause, Pause.transform.position, Pause.transform.rotation);
		Instantiate (Mute, Mute.transform.position, Mute.transform.rotation);
		// audio stays unset until getAudio runs 0.3 s after Start.
		Invoke("getAudio",0.3f);
		// A saved life below 1 becomes 1, including a missing key, which GetInt reads as 0.
		if(life<1){
			life = 1;}
	}
	void getAudio () {
		GameObject a = GameObject.Find ("Sounds");
		audio = a.GetComponent<Audio> ();
	}


	public void NewBalls(){
		Instantiate(Ball,Ball.transform.position,Ball.transform.rotation);
	}

	public void gunn(){
		if(bns.win==false && bns.lost==false ){
		if (Time.timeSinceLevelLoad > 3.2f && gun>0) {
				gun=gun-1;
				Instantiate(gunobj1,gunpos1.transform.position,gunpos1.transform.rotation);
				Instantiate(gunobj2,gunpos2.transform.position,gunpos2.transform.rotation);
			}}
	}

	public void gunvoid(){
		if(bns.win==false && bns.lost==false ){
		gunn ();audio.click();
		}
	}
	
	public void clockc(){
		if(bns.win==false && bns.lost==false ){
		// toClock blocks repeats for 3.1 s and is set even when clock is 0, so a press with none
		// left still starts the cooldown.
		if ( Time.timeSinceLevelLoad > 3.2f && toClock == false) {
			toClock =true;
			Invoke("toClockFalse",3.1f);
			if(clock>0){
			clock=clock-1;
			balls = GameObject.FindGameObjectsWithTag("ball");
			foreach(GameObject b in balls){
				ballScript script = b.GetComponent<ballScript>();
				script.stoptime();
			
			}
		}
		}}
	}

	public void clockvoid(){
		if(bns.win==false && bns.lost==false ){
		clockc ();audio.click();}
	}

	public void laserr(){
		if(bns.win==false && bns.lost==false ){
		if (Time.timeSinceLevelLoad>3.2f && laser>0) {
				laser=laser-1;
				Instantiate(laserobj,LaserPos.transform.position,LaserPos.transform.rotation);
				// The smash prefab follows the laser after 0.5 s.
				Invoke("smashvoid",0.5f);

			}
		}
	}

	public void laservoid(){
		if(bns.win==false && bns.lost==false ){
		laserr ();audio.click();}
	}

	public void pentt(){
		if(bns.win==false && bns.lost==false ){
		if (Time.timeSinceLevelLoad > 3.2f && pent>0) {
				pent=pent-1;
				PlayerBonuses pln = gameObject.GetComponent<PlayerBonuses>();
				// A ball's BallChanges poll picks up this flag within 0.5 s.
				pln.pentball=true;
			}}
	}
	public void pentvoid(){
		if(bns.win==false && bns.lost==false ){
		pentt ();audio.click();}
	}


	void OnCollisionEnter2D(Collision2D collider){
		if (collider.gameObject.tag == "killbrick") {
			BoxCollider2D[] ls = collider.gameObject.GetComponents<BoxCollider2D>();
			foreach (BoxCollider2D l in ls){
				Destroy (l);
			}
			// reduceLife lets the player lose at most one life per 0.3 s, so touching several
			// killbricks together costs one. With life 1, the first loss leaves 0 and play goes
			// on, and the next drops it to -1 and ends the game.
			if(reduceLife==false){
				reduceLife=true;
				Invoke("setlife",0.3f);
				life=life-1;
			}
			if(life<0 && win == false && lost == false){
				lost = true;
				lostGame = (GameObject) Resources.Load("Offline/LostGame", typeof(GameObject));
				Instantiate(lostGame,lostGame.transform.position,lostGame.transform.rotation);
				GameObject[] allBalls = GameObject.FindGameObjectsWithTag("ball");
				foreach(GameObject b in allBalls){
					Destroy(b);
				}
			}

			BoxCollider2D col = collider.gameObject.GetComponent<BoxCollider2D> ();
			Animator animator = collider.gameObject.GetComponent<Animator>();
			Destroy (col);
			// The brick is removed after 0.18 s, while its animator gets normalDestroy set to 1.
			Destroy (collider.gameObject, 0.18f);
			animator.SetFloat("normalDestroy",1);

		}
	}
	void toClockFalse(){
		toClock = false;
	}
	void smashvoid(){
		Instantiate(Smash,Smash.transform.position,Smash.transform.rotation);
	}
	void setlife () {
		reduceLife = false;
	}
}
