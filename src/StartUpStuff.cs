using UnityEngine;

public class StartUpStuff : MonoBehaviour {
	
	/// <summary>
	/// Written only on first run; changing it affects new installs only.
	/// </summary>
	public int startScore = 10;
	// Use this for initialization
	void Start () {
		// PlayerPrefs returns 0 for a missing key, so this branch runs on a fresh install only. It
		// seeds the score and three of each power-up.
		int sta = PlayerPrefs.GetInt ("started");
		if (sta == 0) {
			PlayerPrefs.SetInt("score",startScore);
			PlayerPrefs.SetInt("laser",3);
			PlayerPrefs.SetInt("pent",3);
			PlayerPrefs.SetInt("gun",3);
			PlayerPrefs.SetInt("started",1);
		}
		Application.LoadLevel("MainMenu");
	}
	
	// Update is called once per frame
	void Update () {
	}
}
