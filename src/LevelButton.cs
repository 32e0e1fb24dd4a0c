/*
 * Level-select button that unlocks itself from the saved highest level mlc and loads a scene after
 * the menu exit animation. Start turns the level number on each screen into an absolute level and
 * enables the button only when mlc is at least that level minus one. GoToLevel saves the level and
 * loads the scene named stage followed by that number.
 */
using UnityEngine;
using UnityEngine.UI;


public class LevelButton : MonoBehaviour {

    public int level;
    int mlc;
    Button btn;

    public bool StageScreen2;
    public bool StageScreen3;
    public bool StageScreen4;
    public bool StageScreen5;

    private GameObject menu;
    private Animator anim;

    private string sceneName;

    private Audio audio;

	// Use this for initialization
	void Start () {

        GameObject objAudio = GameObject.Find("Sounds");
        audio = objAudio.GetComponent<Audio>();

        menu = GameObject.FindGameObjectWithTag("menu");
        anim = menu.GetComponent<Animator>();

        mlc = PlayerPrefs.GetInt("mlc");
        btn = gameObject.GetComponent<Button>();

        // Each stage screen holds nine levels, so button 3 on screen 3 becomes level 21.
        if (StageScreen2 == true)
        {
            level += 9;
        }
        if (StageScreen3 == true)
        {
            level += 18;
        }
        if (StageScreen4 == true)
        {
            level += 27;
        }
        if (StageScreen5 == true)
        {
            level += 36;
        }

        // Level 1 is open with mlc 0, while level 21 needs mlc 20 or more.
        if (mlc >= level - 1)
        {
            btn.interactable = true;
        }
        else
        {
            btn.interactable = false;
        }
	}

    public void ChangeScene(string scene)
    {
        audio.click();
        sceneName = scene;
        anim.SetFloat("exit", 1f);
        Invoke("changescenee", 1f);
    }

    void changescenee()
    {
        Application.LoadLevel(sceneName);
    }

    public void GoToLevel()
    {
        audio.click();
        anim.SetFloat("exit", 1f);
        Invoke("setlevel", 1f);
    }

    /// <summary>
    /// For level 21 this saves level as 21 and loads the scene stage21.
    /// </summary>
    void setlevel()
    {
        PlayerPrefs.SetInt("level", level);
        Application.LoadLevel("stage" + level);
    }
}
