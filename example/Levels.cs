// The host's part that Unity's scenes and prefabs play: the game's levels in build order, the prefabs
// and the Resources paths the scripts name, with only what the scripts look up or need (no art).
using System;
using Soomla.Store.Example;
using UnityEngine;
using UnityEngine.UI;

public static class Levels
{
    static loadprefab prefabs;

    /// <summary>A fresh run of the game: the levels registered and Start loaded, landing on MainMenu.</summary>
    public static void Boot()
    {
        // Reset clears the registered levels and the Resources table, so Register has to come
        // after it. LoadLevel only marks Start as pending: the first of the five 0.02 s frames
        // that Run(0.1f) steps is the one that builds it.
        Engine.Reset();
        Register();
        Application.LoadLevel("Start");
        Engine.Run(0.1f);
    }

    /// <summary>
    /// Build order gives each level's index: Start 0, Shop 1, MainMenu 2, StageMenu1 to StageMenu5
    /// 3 to 7, stage1 to stage45 8 to 52. Calling this twice without Engine.Reset registers every
    /// name again; a load by name then finds the first entry, and MakePrefabs makes a second set of
    /// prefabs.
    /// </summary>
    public static void Register()
    {
        MakePrefabs();
        Application.AddLevel("Start", StartLevel);
        Application.AddLevel("Shop", Shop);
        Application.AddLevel("MainMenu", MainMenu);
        for (int screen = 1; screen <= 5; screen++)
        {
            // A for loop has one variable for all its passes, so each lambda needs its own copy;
            // without it every StageMenu level would be built with screen 6, the value left after
            // the loop.
            int n = screen;
            Application.AddLevel("StageMenu" + n, () => StageMenu(n));
        }
        for (int level = 1; level <= 45; level++)
        {
            // All 45 stages share the one Stage builder, so they differ only in their name and
            // build index.
            Application.AddLevel("stage" + level, Stage);
        }
    }

    /// <summary>
    /// A root object (parent null) is removed on the next level load unless it is kept. x and y are
    /// local to the parent, and z is always 0.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name);
        go.tag = tag;
        go.transform.SetParent(parent == null ? null : parent.transform, false);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>
    /// With a resource path, the prefab is also listed under that path so Resources.Load finds it;
    /// a path added again replaces the earlier asset.
    /// </summary>
    static GameObject Prefab(string name, string tag = "Untagged", string resource = null)
    {
        GameObject go = GameObject.Prefab(name);
        go.tag = tag;
        if (resource != null)
        {
            Resources.Add(resource, go);
        }
        return go;
    }

    /// <summary>
    /// In Engine.Step, velocity.y falls by 9.81 × gravityScale per second. So 0 keeps a body level,
    /// 0.2 makes the bonuses drop at 1.962 units/s², and -1 makes the Bullet speed upward at 9.81
    /// units/s².
    /// </summary>
    static GameObject Body(GameObject go, float gravityScale, float mass = 1f)
    {
        Rigidbody2D body = go.AddComponent<Rigidbody2D>();
        body.gravityScale = gravityScale;
        body.mass = mass;
        go.AddComponent<BoxCollider2D>();
        go.AddComponent<SpriteRenderer>();
        return go;
    }

    /// <summary>
    /// Used both for the prefab that loadprefab holds and for the ball that each stage builds. The
    /// position is set in world space, 0.5 above the Player at y = -4.
    /// </summary>
    static GameObject Ball(GameObject go)
    {
        go.tag = "ball";
        go.transform.position = new Vector3(0, -3.5f, 0);
        // With mass 0.0001, AddForce changes velocity by force × 0.02 / 0.0001, so a force of 1
        // adds 200 units/s.
        Body(go, 0f, 0.0001f);
        ballScript ball = go.AddComponent<ballScript>();
        ball.speedx = 0.015f;
        ball.speedy = 0.015f;
        go.AddComponent<BallChanges>();
        return go;
    }

    /// <summary>
    /// kind sets the one Brick flag that picks the brick's type. Only a killbrick gets a weightless
    /// Rigidbody2D, and only the other bricks get BrickBonusDrop, so a killbrick drops no bonus.
    /// </summary>
    static GameObject Brick(string name, string tag, Action<Brick> kind)
    {
        GameObject go = Prefab(name, tag, "Offline/" + name);
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<BoxCollider2D>();
        go.AddComponent<Animator>();
        kind(go.AddComponent<Brick>());
        if (tag == "killbrick")
        {
            go.AddComponent<Rigidbody2D>().gravityScale = 0f;
        }
        else
        {
            go.AddComponent<BrickBonusDrop>();
        }
        return go;
    }

    /// <summary>
    /// ifShow takes the sound flag. Of the effects made in MakePrefabs, only Smash passes true.
    /// </summary>
    static GameObject Effect(string name, float time, bool sound = false, string resource = null)
    {
        DestroyScript effect = Prefab(name, "Untagged", resource).AddComponent<DestroyScript>();
        effect.DestroyTime = time;
        effect.ifShow = sound;
        return effect.gameObject;
    }

    /// <summary>
    /// The result screens, WonGame and LostGame, pass isButton false; BackButton, PauseButton and
    /// MuteButton pass isButton true and isWin false.
    /// </summary>
    static GameObject ResultScreen(string name, bool isWin, bool isButton, string resource = null)
    {
        GameObject go = Prefab(name, "Untagged", resource);
        WinVoids screen = go.AddComponent<WinVoids>();
        screen.isWin = isWin;
        screen.isButton = isButton;
        go.AddComponent<InsUiStart>();
        return go;
    }

    /// <summary>
    /// Gun1 is made with isone true and Gun2 with false. Each copy is destroyed by its
    /// DestroyScript after 5 s.
    /// </summary>
    static GameObject Gun(string name, bool isone)
    {
        GameObject go = Prefab(name);
        GunScript gun = go.AddComponent<GunScript>();
        gun.isone = isone;
        gun.FireRate = 0.2f;
        gun.offsetY = 0.3f;
        go.AddComponent<DestroyScript>().DestroyTime = 5f;
        return go;
    }

    /// <summary>
    /// Prefabs made with a path are reached through Resources.Load. The rest are reached only
    /// through the loadprefab fields, so those fields must all be set before StartLevel copies the
    /// holder.
    /// </summary>
    static void MakePrefabs()
    {
        Brick("NormalBrick", "brick", b => b.normalBrick = true);
        Brick("ConcreteBrick", "brick", b => b.concreteBrick = true);
        Brick("KillBrick", "killbrick", b => b.killBrick = true);
        GameObject breakable = Brick("BreakableBrick", "brick", b => b.breakBrick = true);
        // The break1 and break2 prefabs become children of the BreakableBrick prefab, so they come
        // along with each of its copies.
        foreach (string overlay in new[] { "break1", "break2" })
        {
            GameObject.Prefab(overlay).transform.SetParent(breakable.transform, false);
        }

        ResultScreen("WonGame", true, false, "Offline/WonGame");
        ResultScreen("LostGame", false, false, "Offline/LostGame");
        Body(Prefab("Bullet", "bullet", "Offline/Bullet"), -1f).AddComponent<BulletScript>();
        Effect("BulletMuzz", 0.1f, false, "Offline/BulletMuzz");
        Effect("candys", 1f, false, "Offline/candys");
        Effect("ballmania", 1f, false, "Offline/ballmania");
        GameObject moreGames = Prefab("MoreGames", "moregames", "MoreGames");
        moreGames.AddComponent<MoreGames>();
        moreGames.AddComponent<InsUiStart>();

        // prefabs is set before its fields are filled. Its fields then point at prefabs that are
        // not children of it, so a copy of the holder shares them.
        prefabs = GameObject.Prefab("prefabs").AddComponent<loadprefab>();
        GameObject laser = Prefab("Laser", "laser");
        laser.AddComponent<BoxCollider2D>();
        laser.AddComponent<LaserScript>();
        laser.AddComponent<DestroyScript>().DestroyTime = 1f;
        prefabs.laserobj = laser;
        prefabs.gunobj1 = Gun("Gun1", true);
        prefabs.gunobj2 = Gun("Gun2", false);
        prefabs.Smash = Effect("Smash", 1f, true);
        prefabs.Ball = Ball(Prefab("Ball"));
        prefabs.Back = ResultScreen("BackButton", false, true);
        prefabs.Pause = ResultScreen("PauseButton", false, true);
        prefabs.Mute = ResultScreen("MuteButton", false, true);
        prefabs.Candy1 = Body(Prefab("Candy1", "candy"), 0.2f);
        prefabs.Candy2 = Body(Prefab("Candy2", "candy"), 0.2f);
        prefabs.Fast = Body(Prefab("Fast", "fastballb"), 0.2f);
        prefabs.Slow = Body(Prefab("Slow", "slowballb"), 0.2f);
        prefabs.Pent = Body(Prefab("Pent", "pentballb"), 0.2f);
        prefabs.Multi = Body(Prefab("Multi", "multiballb"), 0.2f);
        prefabs.Gun = Body(Prefab("GunBonus", "gunb"), 0.2f);
        prefabs.Laser = Body(Prefab("LaserBonus", "laserb"), 0.2f);
        prefabs.Clock = Body(Prefab("Clock", "timeb"), 0.2f);
        prefabs.Life = Body(Prefab("Life", "lifeb"), 0.2f);
        prefabs.Wide = Body(Prefab("Wide", "wideb"), 0.2f);
        prefabs.Small = Body(Prefab("Small", "smallb"), 0.2f);
        prefabs.sloweffect = Effect("SlowEffect", 0.3f);
        prefabs.fasteffect = Effect("FastEffect", 0.3f);
        prefabs.penteffect = Effect("PentEffect", 0.3f);
    }

    /// <summary>
    /// Needs prefabs, which Register sets through MakePrefabs; without it, Start fails on the
    /// Instantiate line.
    /// </summary>
    static void StartLevel()
    {
        new GameObject("StoreObj").AddComponent<StoreStartUp>();
        new GameObject("StartUp").AddComponent<StartUpStuff>();
        GameObject sounds = new GameObject("Sounds");
        sounds.AddComponent<Audio>();
        // Ten child sources under Sounds, where audioIndex.indexN runs from 0 to 9.
        for (int i = 0; i < 10; i++)
        {
            GameObject source = Make("Sound" + i, sounds);
            source.AddComponent<AudioSource>();
            source.AddComponent<audioIndex>().indexN = i;
        }
        // The copy is renamed so it carries the prefab's own name rather than the name Instantiate
        // gives a copy.
        UnityEngine.Object.Instantiate(prefabs.gameObject, new Vector3(0, 0, 0), new Quaternion()).name = "prefabs";
        new GameObject("UnityAds").AddComponent<unityAdsInt>();
    }

    /// <summary>The menu's animated panel and the Canvas with the candy and life labels.</summary>
    static GameObject Menu(bool labels)
    {
        // The panel is a root object tagged "menu", so it is rebuilt with each menu level.
        Make("Menu", null, "menu").AddComponent<Animator>();
        GameObject canvas = Make("Canvas");
        // StageMenu passes false, so only Shop and MainMenu get PrefShow and the candy and life
        // labels.
        if (labels)
        {
            canvas.AddComponent<PrefShow>();
            Make("CandyText", canvas, "candyt").AddComponent<Text>();
            Make("LifeText", canvas, "lifet").AddComponent<Text>();
        }
        return canvas;
    }

    static void Shop()
    {
        Menu(true);
        new GameObject("ShopVoidHandler").AddComponent<ShopVoidHandler>();
        new GameObject("PowerUps").AddComponent<ClickVoids>();
    }

    static void MainMenu()
    {
        GameObject canvas = Menu(true);
        new GameObject("MenuButtons").AddComponent<ClickVoids>();
        Make("AdButton", canvas).AddComponent<Button>();
        new GameObject("ChartBoost").AddComponent<ChartBoostStarter>();
        new GameObject("Interactive Console").AddComponent<InteractiveConsole>();
        Make("FBPost", canvas).AddComponent<Button>();
        Make("FBLogin", canvas).AddComponent<Button>();
        new GameObject("Facebook").AddComponent<FacebookHandler>();
        new GameObject("IntAd").AddComponent<IntAdShow>();
    }

    /// <summary>
    /// Screen 1 sets none of the StageScreen flags; screens 2 to 5 each set their own flag. For
    /// example, on StageMenu3 the fourth button gets level 4 and StageScreen3 true.
    /// </summary>
    static void StageMenu(int screen)
    {
        GameObject canvas = Menu(false);
        for (int i = 1; i <= 9; i++)
        {
            GameObject button = Make("Level" + i, canvas);
            button.AddComponent<Button>();
            LevelButton level = button.AddComponent<LevelButton>();
            level.level = i;
            level.StageScreen2 = screen == 2;
            level.StageScreen3 = screen == 3;
            level.StageScreen4 = screen == 4;
            level.StageScreen5 = screen == 5;
            // LevelText sits under a Frame child of each button, not on the button itself.
            GameObject text = Make("LevelText", Make("Frame", button));
            text.AddComponent<Text>();
            text.AddComponent<LevelText>();
        }
    }

    /// <summary>Every stage shares one placeholder layout: two rows of four bricks.</summary>
    static void Stage()
    {
        // The tag lets Camera.main find this camera.
        Make("Main Camera", null, "MainCamera").AddComponent<Camera>();
        GameObject canvas = Make("Canvas");
        // Each label's BonusNumbers has just the one flag that matches its name, for example
        // "Clock" sets only isClock.
        foreach (string counter in new[] { "Gun", "Laser", "Clock", "Pent", "Life", "Candy" })
        {
            GameObject label = Make(counter + "Number", canvas);
            label.AddComponent<Text>();
            BonusNumbers number = label.AddComponent<BonusNumbers>();
            number.isGun = counter == "Gun";
            number.isLaser = counter == "Laser";
            number.isClock = counter == "Clock";
            number.isPent = counter == "Pent";
            number.isLife = counter == "Life";
            number.isCandy = counter == "Candy";
        }

        // Gravity scale 0 keeps the Player at y = -4. The Player itself stays Untagged; its
        // segments carry the "player" tag.
        GameObject player = Body(Make("Player", null, "Untagged", 0, -4), 0f);
        player.AddComponent<BonusHandler>();
        player.AddComponent<PlayerBonuses>();
        player.AddComponent<PlayerMovment>().speed = 500f;
        player.AddComponent<PlayerColor>();
        // x = (n - 8) × 0.1 places the 15 segments from -0.7 (n = 1) through 0 (n = 8) to 0.7 (n =
        // 15), and each BallHitAngle keeps its n.
        for (int n = 1; n <= 15; n++)
        {
            GameObject segment = Make("Segment" + n, player, "player", (n - 8) * 0.1f);
            segment.AddComponent<BoxCollider2D>();
            segment.AddComponent<BallHitAngle>().number = n;
        }
        Make("gunpos1", player, "gunpos1", -0.5f, 0.2f);
        Make("gunpos2", player, "gunpos2", 0.5f, 0.2f);
        Make("LaserPos", player, "Untagged", 0, 0.3f);

        new GameObject("BrickCounter").AddComponent<BrickCounter>();
        GameObject layout = new GameObject("ins1");
        layout.AddComponent<ins1>();
        // i % 4 picks the column x (-1.5, -0.5, 0.5, 1.5). The integer i / 4 picks the row, 0 or
        // 1, before the multiplication by 0.6, so y is 2 or 2.6. For example, i = 5 gives (-0.5,
        // 2.6).
        for (int i = 0; i < 8; i++)
        {
            Make("pos", layout, "pos", -1.5f + i % 4, 2f + i / 4 * 0.6f);
        }
        // Placed 1.5 below the Player.
        GameObject bottom = Make("Bottom", null, "Untagged", 0, -5.5f);
        bottom.AddComponent<BoxCollider2D>();
        bottom.AddComponent<BottonColliderScript>();
        // The stage's own ball is a plain object, not a copy of the Ball prefab.
        Ball(new GameObject("Ball"));
        BackMovment background = Make("Background").AddComponent<BackMovment>();
        background.SourceInsPos = true;
        background.overTime = 20f;
    }
}
