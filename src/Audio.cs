/*
 * Plays the game's music and sound effects from child AudioSources and saves a mute toggle. The
 * object survives scene loads. The first time scene index 2 loads, it gathers its sources,
 * reorders them by each one's audioIndex, and starts the music unless the saved preference says
 * muted. Index 0 is the music, which the mute button pauses and resumes. Indices 1 to 9 are
 * effects that are skipped while muted.
 */
using UnityEngine;

public class Audio : MonoBehaviour {

	AudioSource[] sources ;
	public bool mute;
	bool startonce;
	int currentlevel;
	void Awake(){
		DontDestroyOnLoad(gameObject);
	}

	void OnLevelWasLoaded(int level) {
		currentlevel = level;
		if (level == 2 && startonce == false) {
			LoadSources();
			startonce = true;
		}
		
	}


	void LoadSources () {
		sources = gameObject.GetComponentsInChildren<AudioSource> ();	
		// Iterating a copy lets the loop write into sources without disturbing the order it walks.
		// Each child needs an audioIndex whose indexN is below the child count.
		foreach (AudioSource au in (AudioSource[])sources.Clone()) {
			audioIndex ai = au.gameObject.GetComponent<audioIndex>();
			sources[ai.indexN] = au;
		}
		int muted = PlayerPrefs.GetInt("mute");
		if(muted==0){
			playMusic();
		}else{
			mute =true;
		}
	}
	public void muteButton () {
		if (mute == true) {
			PlayerPrefs.SetInt("mute", 0);
			mute = false;
			playMusic();
		} else {
			PlayerPrefs.SetInt("mute",1);
			mute = true;
			stopMusic();
		}
	}

	public void playMusic(){
		sources [0].Play ();
	}

	public void stopMusic(){
		sources [0].Pause();
	}

	public void bulletShot(){
		if (mute == false) {	
			sources [1].Play ();
		}
	}
	public void bulletHit(){
		if (mute == false) {

			sources [2].Play ();
		}
	}
	public void ballBounce(){
		if (mute == false) {

			sources [3].Play ();
		}
	}
	public void ballHit(){
		if (mute == false) {

			sources [4].Play ();
		}
	}
	public void click(){
		if (mute == false) {

			sources [5].Play ();
		}
	}
	public void collectBonus(){
		if (mute == false) {

			sources [6].Play ();
		}
	}
	public void superMove(){
		if (mute == false) {

			sources [7].Play ();
		}
	}
	public void laser(){
		if (mute == false) {

			sources [8].Play ();
		}
	}
	void Update(){
		// Escape quits from scene 2 and returns to MainMenu from any other scene.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if(currentlevel==2){
				Application.Quit ();
			}else{
				Application.LoadLevel("MainMenu");
			}
		}
	}
	public void gameEnd(){
		if (mute == false) {
			sources [9].Play ();
		}
	}
}
