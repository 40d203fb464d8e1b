/*
 * Builds level objects by hand, drives them with Play and SendMessage, and checks spawns, scene
 * loads and timed destruction. Boss makes a boss at x 3 with health 100, a Son prefab spawned
 * three at a time, and a Sphincter child at (3, -1). Its short move, shake and cooldown times keep
 * a full cycle within a few seconds. Scene loads are read back through
 * SceneManager.GetActiveScene().name.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The boss, spawners and triggers, level flow and the ending.
/// </summary>
public class LevelTests : SceneTest
{
    private static GameObject Boss()
    {
        GameObject boss = Level.At("Boss", 3, 0);
        boss.AddComponent<Rigidbody2D>();
        boss.AddComponent<Collider2D>();
        boss.AddComponent<MoveScript>();
        boss.AddComponent<HealthScript>().MaxHealth = 100;
        Boss script = boss.AddComponent<Boss>();
        script.SONS_OF_THE_APOCALYPSE = Level.Prefab("Son");
        script.SONS_OF_THE_APOCALYPSE.tag = "Son";
        script.sonsPerSpawn = 3;
        script.moveTime = 1;
        script.shakingTime = 0.5f;
        script.spawnCooldownTime = 0.2f;
        // Setting parent keeps the world position, and the sons' position (3, -1, 0) is checked
        // below.
        Level.At("Sphincter", 3, -1).transform.parent = boss.transform;
        return boss;
    }

    [Fact]
    public void TheBossWalksShakesSpawnsAndWalksAgain()
    {
        GameObject boss = Boss();
        // With moveTime 1, shakingTime 0.5 and cooldown 0.2 the boss walks at 0.5 s. It has no son
        // at 1.5 s, one at 1.7 s, and three at 2.3 s while walking again. It still has three at
        // 3.5 s and six at 4.5 s.
        Play(0.5f, boss);
        Assert.Equal(-5, boss.GetComponent<Rigidbody2D>().velocity.x);
        Play(1, boss);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Son"));
        Play(0.2f, boss);
        Assert.Single(GameObject.FindGameObjectsWithTag("Son"));
        Play(0.6f, boss);
        GameObject[] sons = GameObject.FindGameObjectsWithTag("Son");
        Assert.Equal(3, sons.Length);
        Assert.All(sons, son => Assert.Equal(new Vector3(3, -1, 0).ToString(), son.transform.position.ToString()));
        Assert.Equal(5, Mathf.Abs(boss.GetComponent<Rigidbody2D>().velocity.x));
        Play(1.2f, boss);
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("Son").Length);
        Play(1, boss);
        Assert.Equal(6, GameObject.FindGameObjectsWithTag("Son").Length);
    }

    [Fact]
    public void TheDeathZoneKillsAndTheBossKilledLoadsTheEnding()
    {
        GameObject boss = Boss();
        GameObject zone = Level.At("Death Zone", 0, 0);
        zone.AddComponent<DeathZone>();
        Play(Frame);

        // A collider without HealthScript goes in first, and the test goes on only if the zone
        // handles it without throwing. The boss then dies at once, and Ending is loaded one frame
        // later.
        zone.SendMessage("OnTriggerEnter2D", Level.At("Rock", 0, 0).AddComponent<Collider2D>());
        zone.SendMessage("OnTriggerEnter2D", boss.GetComponent<Collider2D>());
        Assert.True(boss.GetComponent<HealthScript>().IsDead());
        Play(Frame);
        Assert.Equal("Ending", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TheSpawnerSpawnsOnceOrEveryIntervalAfterATrigger()
    {
        BunnySpawner spawner = Level.At("Spawner", 0, 0).AddComponent<BunnySpawner>();
        spawner.baseObj = Level.Prefab("Spawned");
        spawner.baseObj.tag = "Good";
        spawner.position = new Vector2(4, 5);
        spawner.baseTime = 1;
        DoOnTriggerEnter trigger = Level.At("Trigger", 0, 0).AddComponent<DoOnTriggerEnter>();
        trigger.callbacks = new UnityEvent();
        trigger.callbacks.AddListener(spawner.startSpawning);

        // spawnOnce spawns at once at (4, 5) and starts no timer. Only the trigger's callback
        // starts spawning every baseTime of 1 s, first between 0.9 and 1.1 s after it.
        spawner.spawnOnce();
        Assert.Equal(new Vector3(4, 5, 0).ToString(), GameObject.FindGameObjectWithTag("Good").transform.position.ToString());
        Play(2);
        Assert.Single(GameObject.FindGameObjectsWithTag("Good"));

        trigger.gameObject.SendMessage("OnTriggerEnter2D", Level.At("Player", 0, 0).AddComponent<Collider2D>());
        Play(0.9f);
        Assert.Single(GameObject.FindGameObjectsWithTag("Good"));
        Play(0.2f);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Good").Length);
        Play(1);
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("Good").Length);
    }

    [Fact]
    public void OnlyAShooterEnteringTheGoalLoadsTheNextLevel()
    {
        GameObject goal = Level.At("Goal", 0, 0);
        goal.AddComponent<Goal>().NextLevel = "Level2";
        GameObject bunny = Level.At("Bunny", 0, 0);
        // An object without FireScript leaves the goal in place; with FireScript the goal loads
        // Level2 and is destroyed.
        goal.SendMessage("OnTriggerEnter2D", bunny.AddComponent<Collider2D>());
        Play(Frame);
        Assert.True(goal);

        bunny.AddComponent<FireScript>();
        goal.SendMessage("OnTriggerEnter2D", bunny.GetComponent<Collider2D>());
        Play(Frame);
        Assert.Equal("Level2", SceneManager.GetActiveScene().name);
        Assert.False(goal);
    }

    [Fact]
    public void TheMoverFliesTurnsAndScalesThenLoadsItsLevel()
    {
        Mover mover = Level.At("Ship", 0, 0).AddComponent<Mover>();
        mover.endPos = new Vector2(10, 32);
        mover.duration = 1;
        mover.targetXScale = 2;
        mover.targetLevel = "Ending";
        Play(0.5f + Frame);
        // Halfway through, x is at 5, half of 10, while y is only 1 and the scale 1 + 1/64, so y
        // and scale do not follow time linearly. Rotation has left identity, and no scene loads
        // before the end.
        Assert.Equal(new Vector3(5, 1, 0).ToString(), mover.transform.position.ToString());
        Assert.Equal(1 + 1 / 64f, mover.transform.localScale.x, 4);
        Assert.NotEqual(1, mover.transform.rotation.w);
        Assert.Null(SceneManager.GetActiveScene().name);
        Play(0.5f + Frame);
        Assert.Equal("Ending", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TheGateGoesWhenNoEvilIsLeft()
    {
        GameObject gate = Level.At("Gate", 0, 0);
        gate.AddComponent<DestoryWhenClear>();
        GameObject evil = Level.At("Evil", 0, 0);
        evil.tag = "Evil";
        Play(Frame);
        Assert.True(gate);
        Object.Destroy(evil);
        // The gate stays while an Evil-tagged object exists and is gone within two frames after
        // that object is destroyed.
        Play(2 * Frame);
        Assert.False(gate);
    }

    [Theory]
    [InlineData(1, 1, "No pet bunny for you!")]
    [InlineData(1, 2, "You get a pet bunny!")]
    public void TheEndingShowsTheCountsAndTheVerdict(int good, int bad, string verdict)
    {
        GameStats.goodBunniesKilled = good;
        GameStats.badBunniesKilled = bad;
        GameStats stats = Level.Ending();
        Play(Frame);
        Assert.Equal(good.ToString(), stats.goodText.text);
        Assert.Equal(bad.ToString(), stats.badText.text);
        Assert.Equal(verdict, stats.verdictText.text);
    }
}
