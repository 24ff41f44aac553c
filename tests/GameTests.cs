/*
 * Plays the game from splash to end screen and checks what a player would see: splash timing, menu
 * texts, the lesson, steering, missile waves, coins, the end screen and pause. Each test loads a
 * scene, steps whole frames, taps named targets and asserts on positions, texts and saved prefs.
 * The tests count 0.02 s of game time per frame, so 50 frames make one second. Several tests give
 * the plane's collider a negative radius so that nothing touches it, and set a positive radius
 * again when a hit is wanted.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : GameTest
{
    [Fact]
    public void SplashFadesTheNameInAndOutThenTheBackgroundAndOpensTheMenuAtSixSeconds()
    {
        Load(0);
        // Frame 98 is about 1.96 s, when the name is almost opaque; 100 frames later it has nearly
        // faded.
        Wait(98);
        Assert.True(Get<Text>("CN").color.a > 240);
        Wait(100);
        Assert.True(Get<Text>("CN").color.a < 15);
        Assert.Equal(255, Get<SpriteRenderer>("Background").color.a);
        Wait(90);
        Assert.Equal(0, Get<SpriteRenderer>("Background").color.a);
        Assert.NotNull(Obj("Logo"));
        // The total of 303 frames, about 6.06 s, is just past the six seconds at which the logo
        // gives way to the menu.
        Wait(15);
        Assert.Null(Obj("Logo"));
        Assert.NotNull(Obj("Menu"));
    }

    [Fact]
    public void MenuShowsCoinsAndBestsLiftsThePlaneAndPlayOpensTheGame()
    {
        PlayerPrefs.SetInt("Money", 12500);
        PlayerPrefs.SetInt("BestScore", 230);
        PlayerPrefs.SetInt("BestCoins", 50);
        PlayerPrefs.SetInt("BestTime", 125);
        Load(1);
        // 12500 coins show as "12.50k" and a best time of 125 s as "2:5", minutes and seconds
        // without padding, while 9999 below still shows in full.
        Assert.Equal(("12.50k", "230", "50", "2:5"), (Text("Coins"), Text("BestScore"), Text("BestCoins"), Text("BestTime")));
        PlayerPrefs.SetInt("Money", 9999);
        Get<MenuScript>("Menu").ShowMoney();
        Assert.Equal("9999", Text("Coins"));
        // After 400 frames, 8 s, the plane has risen to about y = 8, with the camera on it and the
        // clouds where they started.
        Wait(400);
        Assert.InRange(Obj("Plane").transform.position.y, 7.9f, 8.1f);
        Assert.Equal(Obj("Plane").transform.position.y, Obj("Camera").transform.position.y);
        Assert.Equal((10f, 0f, 20f), (Obj("Cloud1").transform.position.y, Obj("Cloud2").transform.position.y, Obj("Cloud3").transform.position.y));
        Tap("Menu.Play");
        Assert.NotNull(Get<PlayerController>("Player"));
    }

    [Fact]
    public void LessonFreezesTheFirstGameOnlyUntilClosedAndDeleteLessonBringsItBack()
    {
        Load(2);
        Wait(20);
        Assert.True(Shown("LessonPanel"));
        // The plane stays at y = 0 while the lesson panel is up and climbs only after it is
        // closed.
        Assert.Equal(0, Obj("Player").transform.position.y);
        Tap("Lesson.CloseLesson");
        Wait(20);
        Assert.False(Shown("LessonPanel"));
        Assert.True(Obj("Player").transform.position.y > 0.9f);
        // A second load of the game shows no lesson; only DeleteLesson in the menu brings it back.
        Load(2);
        Assert.False(Shown("LessonPanel"));
        Load(1);
        Tap("Menu.DeleteLesson");
        Tap("Menu.Play");
        Wait(1);
        Assert.True(Shown("LessonPanel"));
    }

    [Fact]
    public void PlaneFliesOnTurnsWhileAButtonIsHeldAndCameraCloudsAndClockFollow()
    {
        PlayerPrefs.SetInt("DefPlane", 3);
        PlayerController plane = Fly();
        Transform at = plane.transform;
        Assert.Equal("Plane 3", Get<Animator>("Player").state);
        Wait(100);
        // About 100 frames, 2 s, with no button held take the plane straight up to about y = 6,
        // roughly 3 units per second.
        Assert.Equal(0, at.position.x, 3);
        Assert.InRange(at.position.y, 5.9f, 6.1f);
        Tap("Player.Left_Down");
        Wait(30);
        Assert.True(at.position.x < -0.2f);
        Tap("Player.Right_Down");
        Tap("Player.Rigth_Up");
        Assert.Equal(1, plane.LR);
        Tap("Player.Right_Down");
        Tap("Player.Left_Up");
        Assert.Equal(-1, plane.LR);
        Tap("Player.Rigth_Up");
        Assert.Equal(0, plane.LR);
        Vector3 camera = Obj("Camera").transform.position;
        Assert.Equal((at.position.x, at.position.y), (camera.x, camera.y));
        Assert.Equal((10f, 20f), (Obj("Cloud1").transform.position.y, Obj("Cloud7").transform.position.y));
        // About 130 frames, 2.6 s, since the lesson closed read "0:02", with padded seconds unlike
        // the saved-time format.
        Assert.Equal("0:02", Text("Clock"));
    }

    [Fact]
    public void WavesSpawnAtTheSpawnPointsFasterEveryTenSecondsWithAPauseFromTwentyToTwentyFive()
    {
        // The negative radius lets the plane live through all 8000 frames, 160 s.
        Fly().GetComponent<Collider2D>().radius = -10;
        Transform[] points = Get<GameController>("Camera").spawnPoints;
        var spawned = new List<(GameObject obj, float at)>();
        // Console output is captured so the test can check afterwards that no exception was
        // printed during the run.
        TextWriter console = System.Console.Out, printed = new StringWriter();
        System.Console.SetOut(printed);
        for (int frame = 1; frame <= 8000; frame++)
        {
            Wait(1);
            // Each Missile or Coin is recorded once, at the first frame it exists, and must appear
            // within 0.2 units of a spawn point.
            foreach (GameObject obj in Engine.Objects.Where(o => o.name is "Missile" or "Coin" && !spawned.Any(s => s.obj == o)).ToArray())
            {
                spawned.Add((obj, frame * 0.02f));
                Vector3 at = obj.transform.position;
                Assert.Contains(points, p => Mathf.Abs(p.position.x - at.x) < 0.2f && Mathf.Abs(p.position.y - at.y) < 0.2f);
            }
        }
        System.Console.SetOut(console);
        var missiles = spawned.Where(s => s.obj.name == "Missile").ToArray();
        var levels = missiles.Select(m => m.obj.GetComponent<EnemyController>().MS.anim_or.GetInteger("Missiles_num"));
        // The first missiles come 5 s apart at 6, 11 and 16 s, none between 20 and 25 s, then 4 s
        // and afterwards 3 s apart; the level is each missile's Missiles_num animator value.
        Assert.Equal(new[] { 6f, 11, 16, 25, 29, 32, 35, 38 }, missiles.Take(8).Select(m => System.MathF.Round(m.at)));
        Assert.Equal(new[] { 1, 1, 1, 1, 1, 2, 1, 1 }, levels.Take(8));
        Assert.Contains(spawned, s => s.obj.name == "Coin" && s.at < 20);
        // A spawn at exactly 20 s still passes; the gap is checked from just after 20 s to before
        // 25 s.
        Assert.DoesNotContain(spawned, s => s.at > 20.01f && s.at < 25f);
        // The 45 levels run out at 150 s: later missiles keep the interval at the last level.
        Assert.Equal(new[] { 144f, 147, 150, 153, 156, 159 }, missiles.Skip(42).Select(m => System.MathF.Round(m.at)));
        Assert.All(levels.Skip(42), level => Assert.Equal(3, level));
        Assert.Contains(spawned, s => s.obj.name == "Coin" && s.at > 155);
        Assert.DoesNotContain("Exception", printed.ToString());
    }

    [Fact]
    public void MissilesTurnTowardsThePlaneTheCirclePointsAtThemAndTheyBlowUp()
    {
        PlayerController plane = Fly();
        plane.GetComponent<Collider2D>().radius = -10;
        GameController game = Get<GameController>("Camera");
        GameObject behind = Object.Instantiate(game.Enemy, new Vector3(0, -5, 0), Quaternion.identity);
        GameObject beside = Object.Instantiate(game.Enemy, new Vector3(5, 0, 0), Quaternion.identity);
        GameObject far = Object.Instantiate(game.Enemy, new Vector3(-300, 0, 0), Quaternion.identity);
        Wait(10);
        // A missile straight below the plane already points at it, with rotation z near zero,
        // while one beside it has turned.
        Assert.Equal(0, behind.transform.rotation.z, 4);
        Assert.True(beside.transform.rotation.z > 0.1f);
        CircleNav circle = behind.GetComponent<EnemyController>().Circle.GetComponent<CircleNav>();
        Assert.Equal(plane.transform.position.y, circle.transform.position.y, 3);
        // A quaternion z of -0.7071 is the z part of a 90° clockwise turn about z.
        Assert.Equal(-0.7071f, circle.forw.transform.rotation.z, 3);

        // Two missiles 0.2 units apart leave one destroyed: the counter reads 1, the first is dead
        // with its circle hidden, and the second still lives.
        GameObject first = Object.Instantiate(game.Enemy, new Vector3(50, 50, 0), Quaternion.identity);
        GameObject second = Object.Instantiate(game.Enemy, new Vector3(50, 50.2f, 0), Quaternion.identity);
        Wait(2);
        Assert.Equal(1, game.Count_destroyed_missiles);
        Assert.True(first.GetComponent<EnemyController>().MS.isDead);
        Assert.False(second.GetComponent<EnemyController>().MS.isDead);
        Assert.False(first.GetComponent<EnemyController>().Circle.activeSelf);
        Wait(60);
        Assert.DoesNotContain(first, Engine.Objects);

        // The far missile has existed 742 frames, 14.84 s, at this point and is alive; 15 frames
        // later, at 15.14 s, it is dead.
        Wait(670);
        Assert.False(far.GetComponent<EnemyController>().MS.isDead);
        Wait(15);
        Assert.True(far.GetComponent<EnemyController>().MS.isDead);
    }

    [Fact]
    public void ACoinTouchedAddsTenAndSparkles()
    {
        PlayerController plane = Fly();
        // A coin one unit above the freshly started plane is picked up within two frames.
        GameObject coin = Object.Instantiate(Get<GameController>("Camera").Money, new Vector3(0, 1, 0), Quaternion.identity);
        Wait(2);
        Assert.Equal(("10", 10), (Text("Coins"), plane.money));
        Assert.InRange(plane.particleSystemObj.startSize, 0.19f, 0.2f);
        Wait(10);
        Assert.DoesNotContain(coin, Engine.Objects);
    }

    [Fact]
    public void AHitEndsTheGameShowsCoinsTimeScoreAndDoublerAndSavesPayoutBestsAndAchievements()
    {
        PlayerPrefs.SetInt("Money", 1000);
        PlayerPrefs.SetInt("lvlDoubler", 2);
        PlayerController plane = Fly();
        plane.GetComponent<Collider2D>().radius = -10;
        // The coin prefab's collider is shrunk too, so no coin changes plane.money before the hit.
        Get<GameController>("Camera").Money.GetComponent<Collider2D>().radius = -10;
        plane.money = 50;
        // Frames run until the clock reads 1:05, 65 s, which is saved as BestTime and as the first
        // BestOfTask field.
        while (Text("Clock") != "1:05")
            Wait(1);
        plane.GetComponent<Collider2D>().radius = 0.5f;
        Object.Instantiate(Get<GameController>("Camera").Enemy, plane.transform.position, Quaternion.identity);
        Wait(2);
        Assert.True(plane.isDead);
        Assert.Equal(0, plane.speed);
        Assert.True(Shown("End") && !Shown("Hud") && Shown("DoublerBadge") && Shown("BlowSound"));
        Assert.Equal(("50", "1:5", "+230", "2"), (Text("EndCoins"), Text("EndTime"), Text("EndScore"), Text("Doubler")));
        // With lvlDoubler at 2, Money goes from 1000 to 1160, and the bests take this run's 230,
        // 50 and 65.
        Assert.Equal((1160, 230, 50, 65), (PlayerPrefs.GetInt("Money"), PlayerPrefs.GetInt("BestScore"), PlayerPrefs.GetInt("BestCoins"), PlayerPrefs.GetInt("BestTime")));
        Assert.StartsWith("65;", PlayerPrefs.GetString("BestOfTask"));
    }

    [Fact]
    public void PauseFreezesThePlaneAndMissilesPlayResumesAndExitAndNewGameReload()
    {
        PlayerController plane = Fly();
        GameObject missile = Object.Instantiate(Get<GameController>("Camera").Enemy, new Vector3(5, 0, 0), Quaternion.identity);
        Wait(5);
        Tap("Camera.stop");
        (Vector3 at, Quaternion turn) = (plane.transform.position, missile.transform.rotation);
        Wait(20);
        Assert.Equal((at, turn), (plane.transform.position, missile.transform.rotation));
        Tap("Camera.play");
        Wait(5);
        Assert.True(plane.transform.position.y > at.y);
        Tap("Camera.stop");
        Tap("Camera.ExitInMenu");
        // Leaving the paused game puts the time scale back to 1, so the menu scene runs at normal
        // speed.
        Assert.Equal(1, Time.timeScale);
        Assert.NotNull(Obj("Menu"));
        Tap("Menu.Play");
        Wait(10);
        Tap("Camera.NewGame");
        Wait(1);
        // NewGame builds a new player at the starting height instead of reusing the old one.
        Assert.NotSame(plane, Get<PlayerController>("Player"));
        Assert.InRange(Obj("Player").transform.position.y, 0, 0.1f);
    }
}
