/*
 * Removes its object after DestroyTime seconds and, when ifShow is set, also plays the super-move
 * sound 0.7 seconds after it spawns.
 */
using UnityEngine;

public class DestroyScript : MonoBehaviour
{
    public bool ifShow;
    public float DestroyTime = 1f;

    Audio audio;

    // Use this for initialization
    void Start()
    {
        if (ifShow)
        {
            GameObject objAudio = GameObject.Find("Sounds");
            audio = objAudio.GetComponent<Audio>();
            // If DestroyTime is below 0.7, the object is gone before playS runs and no sound
            // plays.
            Invoke("playS", 0.7f);
        }
        Destroy(gameObject, DestroyTime);
    }

    void playS()
    {
        audio.superMove();
    }

}
