/*
 * Plays the shot sound when a bullet spawns and removes the bullet after 3 seconds if nothing has
 * destroyed it first.
 */
using UnityEngine;

public class BulletScript : MonoBehaviour {

    Audio audio;

	// Use this for initialization
	void Start () {

        GameObject objAudio = GameObject.Find("Sounds");
        audio = objAudio.GetComponent<Audio>();
        audio.bulletShot();

        Destroy(gameObject, 3);
	}

}
