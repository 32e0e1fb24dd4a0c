/*
 * Shows the level number of the LevelButton two levels up the hierarchy.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelText : MonoBehaviour {

    GameObject parent;

    Text txt;

    LevelButton lvb;

	// Use this for initialization
	void Start () {

        parent = (transform.parent.parent).gameObject;
        lvb = parent.GetComponent<LevelButton>();

        txt = gameObject.GetComponent<Text>();

        // The delay lets LevelButton's Start add the stage-screen offset to level before it is
        // shown.
        Invoke("settxt", 0.3f);
	}

    void settxt()
    {
        txt.text = "" + lvb.level;
    }
}
