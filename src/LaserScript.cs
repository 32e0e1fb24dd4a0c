/*
 * Parents the laser to the LaserPos object so it moves with it, and plays the laser sound twice:
 * once at spawn and again 0.2 seconds later.
 */
using UnityEngine;

public class LaserScript : MonoBehaviour {

    GameObject LaserPos;

    Audio audio;

	// Use this for initialization
	void Start () {

        LaserPos = GameObject.Find("LaserPos");
        gameObject.transform.parent = LaserPos.transform;
        GameObject objAudio = GameObject.Find("Sounds");
        audio = objAudio.GetComponent<Audio>();
        audio.laser();
        Invoke("playS", 0.2f);
	}

    void playS()
    {
        audio.laser();
    }
}
