/*
 * Gameplay tests for the ball-and-brick stages. Each test starts a stage through Host.Stage and
 * delivers collisions and trigger contacts as messages with Host.Hit and Host.Touch. It spawns
 * pickups from the prefab fields of the loadprefab script and moves time on with Engine.Run or
 * Engine.Step. Only then does it check velocities, positions, BonusHandler counters and
 * PlayerPrefs. The static properties search again on every read, so they follow objects replaced
 * after a reload or the loss of a ball. Win, LoseLastBall and LoseTheGame chain the usual endings
 * and, except LoseLastBall, return the WinVoids script of the end screen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests
{
    /// <summary>
    /// This is the first object tagged ball, which may be any one of them when there are several,
    /// and null once none is left.
    /// </summary>
    static GameObject Ball { get { return GameObject.FindGameObjectWithTag("ball"); } }
    static GameObject Player { get { return GameObject.Find("Player"); } }
    static BonusHandler Bonus { get { return Player.GetComponent<BonusHandler>(); } }
    static loadprefab Prefabs { get { return Host.Find<loadprefab>("prefabs"); } }

    static Vector2 Velocity(GameObject ball) { return ball.GetComponent<Rigidbody2D>().velocity; }

    /// <summary>
    /// Every brick is hit by the current ball, and then 1.2 seconds pass for the win screen. The
    /// screen is an instantiated prefab, so its name carries the "(Clone)" suffix that
    /// Object.Instantiate adds. If that object is missing, Host.Find throws instead of returning
    /// null.
    /// </summary>
    static WinVoids Win()
    {
        foreach (GameObject brick in GameObject.FindGameObjectsWithTag("brick"))
        {
            Host.Hit(brick, Ball);
        }
        Engine.Run(1.2f);
        return Host.Find<WinVoids>("WonGame(Clone)");
    }

    static void LoseLastBall()
    {
        // The ball is reported to the trigger on the Bottom object, as when it falls out, and 1.1
        // seconds then pass for what follows.
        Host.Touch(GameObject.Find("Bottom"), Ball);
        Engine.Run(1.1f);
    }

    static WinVoids LoseTheGame()
    {
        // With no life left, the lost ball is expected to end the game and bring up the LostGame
        // screen.
        Bonus.life = 0;
        LoseLastBall();
        return Host.Find<WinVoids>("LostGame(Clone)");
    }

    [Fact]
    public void ALevelPlacesBricksAtTheMarkersLaunchesTheBallAndIsWonWhenNoBrickIsLeft()
    {
        // Stage 1 is stopped at 2.9 seconds. The ball's x velocity is 0 here and 3 (to three
        // decimals) 0.2 seconds later, so the launch falls between 2.9 and 3.1 seconds, and
        // Host.Stage's default of 3.4 seconds comes after it.
        Host.Stage(1, 2.9f);
        GameObject[] bricks = GameObject.FindGameObjectsWithTag("brick");
        // The bricks are expected at the positions of the objects tagged pos, in the same order.
        Assert.Equal(GameObject.FindGameObjectsWithTag("pos").Select(p => p.transform.position), bricks.Select(b => b.transform.position));
        Assert.Equal(8, Host.Find<BrickCounter>("BrickCounter").BricksN);
        Assert.Equal(0f, Velocity(Ball).x);
        Engine.Run(0.2f);
        Assert.Equal(3f, Velocity(Ball).x, 3);

        Assert.NotNull(Win());
        Assert.Empty(GameObject.FindGameObjectsWithTag("brick"));
        Assert.True(Bonus.win);
    }

    [Fact]
    public void ThePaddleMovesTowardTheHeldSideOfTheScreen()
    {
        Host.Stage(1, 0.1f);
        // Holding the mouse at x 900 is expected to move the paddle to the right of 0, and holding
        // it at x 100 to move it back left.
        Input.mousePosition = new Vector3(900, 600, 0);
        Input.SetMouseButton(0, true);
        Engine.Run(0.2f);
        float right = Player.transform.position.x;
        Assert.True(right > 0);
        Input.mousePosition = new Vector3(100, 600, 0);
        Engine.Run(0.2f);
        Assert.True(Player.transform.position.x < right);
    }

    [Fact]
    public void SegmentOneSendsTheBallUpAndLeftAndSegmentThirteenUpAndRight()
    {
        Host.Stage(1);
        Host.Hit(GameObject.Find("Segment1"), Ball);
        Assert.True(Velocity(Ball).x < 0 && Velocity(Ball).y > 0);
        Engine.Run(1.1f);
        Host.Hit(GameObject.Find("Segment13"), Ball);
        Assert.True(Velocity(Ball).x > 0 && Velocity(Ball).y > 0);
    }

    [Fact]
    public void BreakableBricksTakeThreeHitsConcreteNeverBreaksAndKillBricksFall()
    {
        Host.Stage(1, 0.5f);
        // The bricks come from Resources by path. The counter reads 9 after 0.1 seconds, so only
        // one of the three adds to the stage's eight.
        GameObject breakable = Host.Spawn("Offline/BreakableBrick", 0, 1);
        GameObject concrete = Host.Spawn("Offline/ConcreteBrick", 1, 1);
        GameObject kill = Host.Spawn("Offline/KillBrick", 2, 1);
        Engine.Run(0.1f);
        BrickCounter counter = Host.Find<BrickCounter>("BrickCounter");
        Assert.Equal(9, counter.BricksN);

        Host.Hit(breakable, Ball);
        // The first hit moves the break1 overlay to z -0.01 while break2 stays at 0, the second
        // hit moves break2, and the third breaks the brick.
        Assert.Equal(-0.01f, GameObject.Find("break1").transform.position.z);
        Assert.Equal(0f, GameObject.Find("break2").transform.position.z);
        Host.Hit(breakable, Ball);
        Assert.Equal(-0.01f, GameObject.Find("break2").transform.position.z);
        Host.Hit(breakable, Ball);
        // Five hits leave the concrete brick standing, and one hit on the kill brick is expected
        // to make it fall below its spawn height of 1.
        for (int i = 0; i < 5; i++)
        {
            Host.Hit(concrete, Ball);
        }
        Host.Hit(kill, Ball);
        Engine.Run(0.3f);
        // These null checks go through Object's overloaded ==, under which a destroyed object
        // equals null, so they hold while the test still keeps its reference.
        Assert.True(breakable == null);
        Assert.Equal(8, counter.BricksN);
        Assert.False(concrete == null);
        Assert.True(kill.transform.position.y < 1);
    }

    [Fact]
    public void ARolledDropSpawnsItsPickupWhereTheBrickStood()
    {
        Host.Stage(1, 0.2f);
        GameObject brick = GameObject.FindGameObjectWithTag("brick");
        BrickBonusDrop drop = brick.GetComponent<BrickBonusDrop>();
        // The BrickBonusDrop fields are set before the launch so the drop is the Candy1 prefab,
        // and the pickup clone is expected at the brick's own position.
        drop.R = 1;
        drop.Drop = Prefabs.Candy1;
        Engine.Run(0.5f);
        Host.Hit(brick, Ball);
        Assert.Equal(brick.transform.position, GameObject.Find("Candy1(Clone)").transform.position);
    }

    [Fact]
    public void MultiballThenFastSlowAndPentChangeEveryBall()
    {
        Host.Stage(1, 3.6f);
        // Stage 1 runs for 3.6 seconds, so the ball is already moving. The multiball pickup is
        // expected to leave three balls and a score of 30.
        Host.Touch(Player, Host.Spawn(Prefabs.Multi));
        Engine.Run(0.6f);
        GameObject[] balls = GameObject.FindGameObjectsWithTag("ball");
        Assert.Equal(3, balls.Length);
        Assert.Equal(30, Bonus.score);

        Host.Touch(Player, Host.Spawn(Prefabs.Fast));
        Engine.Run(0.6f);
        // The array of balls is kept, so every speed check applies to the same three. Fast gives x
        // 4.5, half again the launch speed of 3, with a red tint; Slow then gives 1.8, and Pent
        // gives 3 again.
        Assert.All(balls, b => Assert.Equal(4.5f, Velocity(b).x, 3));
        Assert.All(balls, b => Assert.Equal(new Color(1.0f, 0.31f, 0.31f, 1), b.GetComponent<SpriteRenderer>().color));
        Host.Touch(Player, Host.Spawn(Prefabs.Slow));
        Engine.Run(0.6f);
        Assert.All(balls, b => Assert.Equal(1.8f, Velocity(b).x, 3));
        Host.Touch(Player, Host.Spawn(Prefabs.Pent));
        Engine.Run(0.6f);
        Assert.All(balls, b => Assert.True(b.GetComponent<BallChanges>().pentballe));
        Assert.All(balls, b => Assert.Equal(3f, Velocity(b).x, 3));
        // After 8 more seconds the pent effect is expected to have ended and each ball to be white
        // again.
        Engine.Run(8f);
        Assert.All(balls, b => Assert.False(b.GetComponent<BallChanges>().pentballe));
        Assert.All(balls, b => Assert.Equal(new Color(1, 1, 1, 1), b.GetComponent<SpriteRenderer>().color));
    }

    [Fact]
    public void WideSmallLifeGunLaserAndTimePickupsTakeEffect()
    {
        Host.Stage(1);
        Host.Touch(Player, Host.Spawn(Prefabs.Wide));
        Assert.Equal(0.5f, Player.transform.localScale.x);
        Host.Touch(Player, Host.Spawn(Prefabs.Small));
        Assert.Equal(0.2f, Player.transform.localScale.x);
        foreach (GameObject pickup in new[] { Prefabs.Life, Prefabs.Gun, Prefabs.Laser, Prefabs.Clock })
        {
            Host.Touch(Player, Host.Spawn(pickup));
        }
        // After the clock pickup the clock count is expected to stay at 0 and the ball's x
        // velocity to be 0.
        Assert.Equal(new[] { 2, 3, 3, 0 }, new[] { Bonus.life, Bonus.gun, Bonus.laser, Bonus.clock });
        Assert.NotNull(GameObject.Find("Gun1(Clone)"));
        Assert.NotNull(GameObject.Find("Laser(Clone)"));
        Assert.Equal(0f, Velocity(Ball).x);
    }

    [Fact]
    public void CandyPaysTenAndTwoWithinFiveSecondsPayTwentyMore()
    {
        Host.Stage(1);
        // The score runs 20 after the first candy and 30 after one six seconds later, which is
        // outside the window and so pays 10. It reaches 60 after one a second later, which pays 10
        // plus 20 for two within five seconds.
        Host.Touch(Player, Host.Spawn(Prefabs.Candy1));
        Assert.Equal(20, Bonus.score);
        Engine.Run(6f);
        Host.Touch(Player, Host.Spawn(Prefabs.Candy2));
        Assert.Equal(30, Bonus.score);
        Engine.Run(1f);
        Host.Touch(Player, Host.Spawn(Prefabs.Candy1));
        Assert.Equal(60, Bonus.score);
    }

    [Fact]
    public void PowerUpButtonsAreRefusedEarlyWithNoneLeftAndOnceTheGameEnds()
    {
        // At 3.0 seconds the launch (between 2.9 and 3.1 seconds) has not happened, so the gun and
        // pent presses are refused and both counts stay at 3.
        Host.Stage(1, 3.0f);
        Bonus.gunvoid();
        Bonus.pentvoid();
        Assert.Equal(new[] { 3, 3 }, new[] { Bonus.gun, Bonus.pent });
        Engine.Run(0.3f);
        // At 3.3 seconds the clock press is expected to leave the ball's x velocity at 3, because
        // no clock is left.
        Bonus.clockvoid();
        Assert.Equal(3f, Velocity(Ball).x, 3);
        // A pent press after the launch is accepted: the count drops to 2, and the ball takes the
        // pent effect within 0.6 seconds.
        Bonus.pentvoid();
        Engine.Run(0.6f);
        Assert.Equal(2, Bonus.pent);
        Assert.True(Ball.GetComponent<BallChanges>().pentballe);
        // Once win is set, the gun and laser presses are refused and their counts stay at 3.
        Bonus.win = true;
        Bonus.gunvoid();
        Bonus.laservoid();
        Assert.Equal(new[] { 3, 3 }, new[] { Bonus.gun, Bonus.laser });
    }

    [Fact]
    public void TheGunFiresBulletsFromBothMountsAndTheCounterFollows()
    {
        Host.Stage(1);
        // After 0.6 seconds, bullets are expected on both sides of x 0 and the GunNumber label is
        // expected to show 2.
        Bonus.gunvoid();
        Engine.Run(0.6f);
        GameObject[] bullets = GameObject.FindGameObjectsWithTag("bullet");
        Assert.Contains(bullets, b => b.transform.position.x < 0);
        Assert.Contains(bullets, b => b.transform.position.x > 0);
        Assert.Equal("2", Host.Text("GunNumber"));

        GameObject brick = GameObject.FindGameObjectWithTag("brick");
        // One bullet hit is expected to destroy both the brick and the bullet within 0.2 seconds.
        Host.Hit(brick, bullets[0]);
        Engine.Run(0.2f);
        Assert.True(brick == null);
        Assert.True(bullets[0] == null);
    }

    [Fact]
    public void TheLaserDestroysTheBricksItTouchesAndTheSmashFollows()
    {
        Host.Stage(1);
        Bonus.laservoid();
        // A single 0.02-second step is enough for the laser clone, which is expected to be a child
        // of LaserPos.
        Engine.Step(0.02f);
        GameObject laser = GameObject.Find("Laser(Clone)");
        Assert.Equal(GameObject.Find("LaserPos").transform, laser.transform.parent);
        Host.Touch(GameObject.FindGameObjectWithTag("brick"), laser);
        // The touched brick is gone and the counter agrees after 0.3 seconds, while the Smash
        // clone appears only between 0.3 and 0.6 seconds.
        Engine.Run(0.3f);
        Assert.Equal(7, GameObject.FindGameObjectsWithTag("brick").Length);
        Assert.Equal(7, Host.Find<BrickCounter>("BrickCounter").BricksN);
        Assert.Null(GameObject.Find("Smash(Clone)"));
        Engine.Run(0.3f);
        Assert.NotNull(GameObject.Find("Smash(Clone)"));
        Assert.Equal("2", Host.Text("LaserNumber"));
    }

    [Fact]
    public void TheClockFreezesEveryBallForThreeSecondsThenGivesItsVelocityBack()
    {
        Host.Stage(1);
        // The count is set to 1 so that the press is accepted and uses it up.
        Bonus.clock = 1;
        Bonus.clockvoid();
        Assert.Equal(0, Bonus.clock);
        Vector3 frozenAt = Ball.transform.position;
        // At 2.8 seconds the ball is still stopped and has not moved in y. By 3.1 seconds its x
        // velocity is 3 again, so the freeze ends between those times.
        Engine.Run(2.8f);
        Assert.Equal(0f, Velocity(Ball).x);
        Assert.Equal(0f, Velocity(Ball).y);
        Assert.Equal(frozenAt.y, Ball.transform.position.y);
        Engine.Run(0.3f);
        Assert.Equal(3f, Velocity(Ball).x, 3);
    }

    [Fact]
    public void LosingTheLastBallCostsALifeAndBringsANewOneUntilTheLostScreen()
    {
        Host.Stage(1);
        // An extra ball is spawned before the first loss. The life count then runs 1, then 0 with
        // a new ball in play, and the third loss ends the game.
        Host.Spawn(Prefabs.Ball);
        LoseLastBall();
        Assert.Equal(1, Bonus.life);

        LoseLastBall();
        Assert.Equal(0, Bonus.life);
        Assert.NotNull(Ball);
        LoseLastBall();
        Assert.True(Bonus.lost);
        // Untagged is a GameObject's default tag, so this search covers the spawned end screen,
        // and exactly one LostGame clone is expected.
        Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), o => o.name == "LostGame(Clone)");
        Assert.Null(Ball);
    }

    [Fact]
    public void AFallingKillBrickReachingThePaddleCostsOneLife()
    {
        Host.Stage(1);
        // A kill brick spawned at the origin reaches the paddle through two collision messages.
        // The life count is expected to be 0, and the brick gone 0.3 seconds later.
        GameObject kill = Host.Spawn("Offline/KillBrick");
        Engine.Run(0.1f);
        Host.Hit(Player, kill);
        Host.Hit(Player, kill);
        Assert.Equal(0, Bonus.life);
        Engine.Run(0.3f);
        Assert.True(kill == null);
    }

    [Fact]
    public void AWinSavesTheCountersUnlocksTheNextLevelAndPaysOnlyOnTheHighestOpenLevel()
    {
        Host.Stage(1);
        // The gun count is set to 7 before the win, and the saved gun count is expected to match
        // it; the first win also sets mlc to 1 and the score to 210.
        Bonus.gun = 7;
        WinVoids won = Win();
        Assert.Equal(new[] { 1, 7, 210 }, new[] { PlayerPrefs.GetInt("mlc"), PlayerPrefs.GetInt("gun"), Host.Score });
        won.NextLevel();
        Engine.Run(1.1f);
        Assert.Equal("stage2", Application.loadedLevelName);
        Assert.Equal(2, PlayerPrefs.GetInt("level"));

        // Replaying stage 1 with mlc already at 1 leaves mlc at 1 and the score at 210, so no pay
        // is expected once the stage is below the highest open level.
        PlayerPrefs.SetInt("level", 1);
        Host.Load("stage1", 3.4f);
        Win();
        Assert.Equal(new[] { 1, 210 }, new[] { PlayerPrefs.GetInt("mlc"), Host.Score });
    }

    [Fact]
    public void TryAgainReloadsTheSameStageAndMainMenuGoesBack()
    {
        Host.Stage(3);
        LoseTheGame().TryAgain();
        Engine.Run(1.1f);
        Assert.Equal("stage3", Application.loadedLevelName);

        // 3.4 seconds are run after the reload, as Host.Stage does, so the stage is past its
        // launch before the game is lost again.
        Engine.Run(3.4f);
        LoseTheGame().MainMenu();
        Engine.Run(0.1f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void PauseStopsAndRestartsTimeAndMuteTogglesTheMusic()
    {
        Host.Stage(1);
        WinVoids pause = Host.Find<WinVoids>("PauseButton(Clone)");
        pause.pausee();
        // While the game is paused, Time.time is expected to stay put through 0.5 seconds of
        // engine time and to move on after the second press.
        float paused = Time.time;
        Engine.Run(0.5f);
        Assert.Equal(paused, Time.time);
        pause.pausee();
        Engine.Run(0.5f);
        Assert.True(Time.time > paused);

        // The MuteButton clone toggles: the first press silences Sound0, and the second plays it
        // again.
        Host.Find<WinVoids>("MuteButton(Clone)").Mute();
        Assert.False(Host.Find<AudioSource>("Sound0").isPlaying);
        Host.Find<WinVoids>("MuteButton(Clone)").Mute();
        Assert.True(Host.Find<AudioSource>("Sound0").isPlaying);
    }
}
