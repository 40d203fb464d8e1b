/*
 * Plays bullets, HealthScript hits and deaths through the scene and checks the results: health,
 * blood objects, camera shake, kill counters and when things are destroyed. The setup copies a
 * bullet to (1, 2, 0) and adds an evil bunny at x 5 with no bullet or waypoints. GameStats
 * counters are asserted as absolute numbers, so they must be zero when a test starts.
 */
using Spine.Unity;
using UnityEngine;
using Xunit;

/// <summary>
/// Bullets, health and death.
/// </summary>
public class CombatTests : SceneTest
{
    private readonly Rigidbody2D camera;
    private readonly GameObject bullet;
    private readonly BunnyScript bunny;

    public CombatTests()
    {
        camera = Level.MainCamera().GetComponent<Rigidbody2D>();
        bullet = (GameObject)Object.Instantiate(Level.Bullet("Bullet"), new Vector3(1, 2, 0), Quaternion.identity);
        bunny = Level.Bunny(Level.At("Evil Bunny", 5, 0), "Evil", null);
    }

    [Fact]
    public void ABulletHitHurtsBleedsShakesAndCounts()
    {
        GameObject target = Level.At("Target", 0, 0);
        target.tag = "Player";
        target.AddComponent<Rigidbody2D>();
        target.AddComponent<HealthScript>().MaxHealth = 3;
        Play(Frame);
        Assert.Equal(Vector2.zero.ToString(), camera.velocity.ToString());

        // A hit on a Player-tagged target costs one of its 3 health, puts Blood at the bullet's
        // point, shakes the camera, adds one good kill and removes the bullet.
        bullet.SendMessage("OnCollisionEnter2D", new Collision2D(target, Vector2.up));
        Play(Frame);
        Assert.Equal(2, target.GetComponent<HealthScript>().Health);
        Assert.Equal(new Vector3(1, 2, 0).ToString(), GameObject.Find("Blood").transform.position.ToString());
        Assert.NotEqual(Vector2.zero.ToString(), camera.velocity.ToString());
        Assert.Equal(1, GameStats.goodBunniesKilled);
        Assert.False(bullet);

        GameObject.Find("Blood").GetComponent<BloodHandler>().DESTROYME();
        Play(Frame);
        Assert.Null(GameObject.Find("Blood"));
    }

    [Fact]
    public void AMissSlowsTheBulletWhichBecomesABunnyAndHurtsNoMore()
    {
        Play(Frame);
        bullet.SendMessage("OnCollisionEnter2D", new Collision2D(Level.At("Wall", 0, 0), Vector2.up));
        // After a wall, the bullet no longer hurts: the bunny keeps health 1, and the bullet's
        // drag becomes 1.
        bullet.SendMessage("OnCollisionEnter2D", new Collision2D(bunny.gameObject, Vector2.up));
        Assert.Equal(1, bunny.GetComponent<HealthScript>().Health);
        Assert.Equal(1, bullet.GetComponent<Rigidbody2D>().drag);

        Play(1.9f);
        Assert.True(bullet);
        // Between 1.9 and 2.1 s later the bullet turns into a Good bunny at its own position.
        Play(0.2f);
        Assert.False(bullet);
        GameObject born = GameObject.Find("Bunny");
        Assert.Equal("Good", born.tag);
        Assert.Equal(new Vector3(1, 2, 0).ToString(), born.transform.position.ToString());
    }

    [Fact]
    public void ABulletIsGoneAfterTenSeconds()
    {
        Play(9.9f);
        Assert.True(bullet);
        // A bullet that hits nothing lasts between 9.9 and 10.1 s.
        Play(0.2f);
        Assert.False(bullet);
    }

    [Fact]
    public void ThePlayersHealthShowsInIconsAndDeathStopsIt()
    {
        GameObject player = Level.Player(Level.Bullet("Bullet"));
        var health = player.GetComponent<HealthScript>();
        Play(Frame);

        // hit returns -1 while the player lives and -2 when it dies, and health stops at 0 even
        // for a hit of 5. Icon healthN remains only while health is at least N.
        Assert.Equal(-1, health.hit(1));
        Assert.Equal("Hit", player.GetComponent<SkeletonAnimation>().AnimationName);
        Assert.True(GameObject.Find("health2"));
        Assert.Null(GameObject.Find("health3"));
        Play(Frame);
        Assert.NotEqual(Vector2.zero.ToString(), camera.velocity.ToString());

        Assert.Equal(-2, health.hit(5));
        Assert.Equal(0, health.Health);
        Assert.Null(GameObject.Find("health1"));
        Assert.False(player.GetComponent<Player>().enabled);
        Assert.Equal("Dead", player.GetComponent<SkeletonAnimation>().AnimationName);
        Assert.Equal(0, GameStats.badBunniesKilled);
        Play(1.9f);
        Assert.True(player);
        Play(0.2f);
        Assert.False(player);
    }

    [Fact]
    public void AnEvilBunnyKilledCountsAndLeavesEvilBlood()
    {
        Play(Frame);
        bunny.GetComponent<HealthScript>().hit(1);
        Assert.Equal(1, GameStats.badBunniesKilled);
        Assert.NotNull(GameObject.Find("Evil Blood"));
        Object.Destroy(GameObject.Find("Evil Blood"));
        Play(Frame);
        // A second hit on the dead bunny counts nothing and leaves no new blood.
        bunny.GetComponent<HealthScript>().hit(1);
        Assert.Equal(1, GameStats.badBunniesKilled);
        Assert.Null(GameObject.Find("Evil Blood"));
        Play(1.1f);
        Assert.False(bunny);
    }
}
