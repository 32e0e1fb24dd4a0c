/*
 * On Start, copies the saved "score" and "life" values into child Text labels tagged "candyt" and
 * "lifet".
 */
using UnityEngine;
using UnityEngine.UI;

public class PrefShow : MonoBehaviour {


	public int candy;
	public int life;
    // Use this for initialization
    void Start () {

        candy = PlayerPrefs.GetInt("score");
        life = PlayerPrefs.GetInt("life");

        Text[] labels = this.gameObject.GetComponentsInChildren<Text>();
        foreach (Text label in labels) {
            if (label.gameObject.tag == "lifet") {
                label.text = ""+ life;
                }
            if (label.gameObject.tag == "candyt")
            {
                label.text = "" + candy;
            }
            }


          
  
    }
}
