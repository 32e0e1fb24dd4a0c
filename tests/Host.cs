using ChartboostSDK;
using Soomla.Store;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>What a test does as the host: boots the example's levels, presses, and delivers contacts.</summary>
static class Host
{
    /// <summary>A fresh install: nothing saved, the ad network filled, the market unpaid.</summary>
    public static void Boot()
    {
        PlayerPrefs.DeleteAll();
        Chartboost.fill = true;
        SoomlaStore.MarketPays = false;
        Levels.Boot();
    }

    public static void Load(string level, float seconds = 0.1f)
    {
        Application.LoadLevel(level);
        Engine.Run(seconds);
    }

    /// <summary>Boots and plays stage n (as chosen on a stage menu) for the given seconds.</summary>
    public static void Stage(int n, float seconds = 3.4f)
    {
        Boot();
        PlayerPrefs.SetInt("level", n);
        Load("stage" + n, seconds);
    }

    public static T Find<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static void Hit(GameObject target, GameObject other)
    {
        target.SendMessage("OnCollisionEnter2D", new Collision2D(other));
    }

    public static void Touch(GameObject target, GameObject other)
    {
        target.SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>());
    }

    public static GameObject Spawn(GameObject prefab, float x = 0, float y = 0)
    {
        return (GameObject)Object.Instantiate(prefab, new Vector3(x, y, 0), new Quaternion());
    }

    public static GameObject Spawn(string resource, float x = 0, float y = 0)
    {
        return Spawn((GameObject)Resources.Load(resource, typeof(GameObject)), x, y);
    }

    public static int Score { get { return PlayerPrefs.GetInt("score"); } }

    public static string Text(string name)
    {
        return Find<UnityEngine.UI.Text>(name).text;
    }
}
