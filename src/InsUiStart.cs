/*
 * Moves its object under the scene's Canvas on Start, keeping its local layout values instead of
 * its world position.
 */
using UnityEngine;

public class InsUiStart : MonoBehaviour {

	// Use this for initialization
	void Start () {
        GameObject canvas = GameObject.Find("Canvas");
        transform.SetParent(canvas.transform, false);
	}

}
