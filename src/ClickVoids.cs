/*
 * Handles menu buttons: scene changes that wait one second for the exit animation, and a shop that
 * spends the saved candy score on bonus items. Start caches the saved score, the sound player and
 * the menu Animator. Each purchase checks the cached score against a fixed price and writes both
 * the lower score and the higher item count to PlayerPrefs. It then refreshes every text tagged
 * candyt.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClickVoids : MonoBehaviour {

    private string sceneN;
    private GameObject menu;

    private Animator manim;
    private Audio audio;

    private int score;

    private GameObject MoreGames;

    private void Start()
    {
        MoreGames = (GameObject)Resources.Load("MoreGames", typeof(GameObject));

        // Read only here; from then on purchases update this copy and PlayerPrefs together.
        score = PlayerPrefs.GetInt("score");

        GameObject objAudio = GameObject.Find("Sounds");
        audio = objAudio.GetComponent<Audio>();

        menu = GameObject.FindGameObjectWithTag("menu");
        manim = menu.GetComponent<Animator>();
    }

    /// <summary>
    /// The scene name passed in is replaced by the stage menu that holds the highest unlocked level
    /// mlc, with nine levels per menu. For example, mlc 20 falls in 18 to 26 and opens StageMenu3.
    /// Values outside -1 to 45 keep the name passed in.
    /// </summary>
    public void Playy(string sceneName)
    {
        int mlc = PlayerPrefs.GetInt("mlc");
        if (mlc <= 8 && mlc >= -1)
        {
            sceneName = "StageMenu1";
        }
        if (mlc <= 17 && mlc >= 9)
        {
            sceneName = "StageMenu2";
        }
        if (mlc <= 26 && mlc >= 18)
        {
            sceneName = "StageMenu3";
        }
        if (mlc <= 35 && mlc >= 27)
        {
            sceneName = "StageMenu4";
        }
        if (mlc <= 45 && mlc >= 36)
        {
            sceneName = "StageMenu5";
        }
        audio.click();
        sceneN = sceneName;
        // Invoke cannot pass arguments, so sceneN carries the scene name to change.
        Invoke("change", 1f);
        manim.SetFloat("exit", 3f);
    }

    public void ChangeScene(string sceneName)
    {
        audio.click();
        sceneN = sceneName;
        Invoke("change", 1f);
        manim.SetFloat("exit", 3f);
    }

    void change()
    {
        Application.LoadLevel(sceneN);
    }

    /// <summary>
    /// Nothing happens when the score is below the price. Prices are 200 for clock, 350 for life,
    /// 800 for gun, 950 for pent and 1300 for laser.
    /// </summary>
    public void buyClock()
    {
        if (score >= 200)
        {
            audio.click();
            score -= 200;
            PlayerPrefs.SetInt("score", score);
            setScoreN();
            int clock = PlayerPrefs.GetInt("clock");
            clock++;
            PlayerPrefs.SetInt("clock", clock);
        }
    }

    public void buyLife()
    {
        if (score >= 350)
        {
            audio.click();
            score -= 350;
            PlayerPrefs.SetInt("score", score);
            setScoreN();
            int life = PlayerPrefs.GetInt("life");
            life++;
            PlayerPrefs.SetInt("life", life);

            // A life purchase also updates every text tagged lifet with the new count.
            GameObject[] obj = GameObject.FindGameObjectsWithTag("lifet");
            foreach (GameObject tmp in obj)
            {
                Text txt = tmp.GetComponent<Text>();
                txt.text = "" + life;
            }
        }
    }

    public void buyGun()
    {
        if (score >= 800)
        {
            audio.click();
            score -= 800;
            PlayerPrefs.SetInt("score", score);
            setScoreN();
            int gun = PlayerPrefs.GetInt("gun");
            gun++;
            PlayerPrefs.SetInt("gun", gun);
        }
    }

    public void buyPent()
    {
        if (score >= 950)
        {
            audio.click();
            score -= 950;
            PlayerPrefs.SetInt("score", score);
            setScoreN();
            int pent = PlayerPrefs.GetInt("pent");
            pent++;
            PlayerPrefs.SetInt("pent", pent);
        }
    }

    public void buyLaser()
    {
        if (score >= 1300)
        {
            audio.click();
            score -= 1300;
            PlayerPrefs.SetInt("score", score);
            setScoreN();
            int laser = PlayerPrefs.GetInt("laser");
            laser++;
            PlayerPrefs.SetInt("laser", laser);
        }
    }

    public void moreGames()
    {
        Instantiate(MoreGames, MoreGames.transform.position, MoreGames.transform.rotation);
    }


    /// <summary>
    /// Shows the cached score on every text tagged candyt.
    /// </summary>
    void setScoreN()
    {
        GameObject[] obj = GameObject.FindGameObjectsWithTag("candyt");
        foreach (GameObject tmp in obj)
        {
            Text txt = tmp.GetComponent<Text>();
            txt.text = "" + score;
        }
    }

}
