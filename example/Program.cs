// The start: boots the game's levels and plays one short session as a user would, pressing what the
// buttons name and delivering the ball's contacts as the physics would; it prints what happens.
using System;
using UnityEngine;

public static class Program
{
    static string shown;

    public static void Main()
    {
        Levels.Register();
        Application.LoadLevel("Start");
        Play(0.1f, "boot");

        GameObject.Find("MenuButtons").GetComponent<ClickVoids>().Playy("StageMenu1");
        Play(1.5f, "Play pressed");

        GameObject.Find("Level1").GetComponent<LevelButton>().GoToLevel();
        Play(1.5f, "level 1 chosen");

        Play(3.5f, "ball launched");
        GameObject ball = GameObject.FindGameObjectWithTag("ball");
        foreach (GameObject brick in GameObject.FindGameObjectsWithTag("brick"))
        {
            brick.SendMessage("OnCollisionEnter2D", new Collision2D(ball));
            Play(0.3f, null);
        }
        Play(2f, "every brick hit");

        GameObject won = GameObject.Find("WonGame(Clone)");
        Console.WriteLine(won == null ? "no win screen" : "win screen shown");
        won.GetComponent<WinVoids>().NextLevel();
        Play(1.5f, "NextLevel pressed");
    }

    /// <summary>Runs frames, printing each level as it loads, then the figures after what was done.</summary>
    static void Play(float seconds, string done)
    {
        for (int i = 0; i < Math.Round(seconds / 0.02f); i++)
        {
            Engine.Step(0.02f);
            if (Application.loadedLevelName != shown)
            {
                shown = Application.loadedLevelName;
                Console.WriteLine("level loaded: " + shown);
            }
        }
        if (done != null)
        {
            Show(done);
        }
    }

    static void Show(string done)
    {
        GameObject counter = GameObject.Find("BrickCounter");
        GameObject player = GameObject.Find("Player");
        Console.WriteLine(string.Format("{0}: level {1}, candy {2}, lives {3}, bricks left {4}, mlc {5}", done,
            Application.loadedLevelName, PlayerPrefs.GetInt("score"),
            player == null ? PlayerPrefs.GetInt("life") : player.GetComponent<BonusHandler>().life,
            counter == null ? "-" : counter.GetComponent<BrickCounter>().BricksN.ToString(), PlayerPrefs.GetInt("mlc")));
    }
}
