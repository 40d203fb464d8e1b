/*
 * Checks how bunnies behave through what a test can see: velocity, animation name and
 * currentState, plus health, blood and bullets after contacts. Bunny puts a bunny at the origin
 * between waypoints at x 5 and x -5, in that order. The player starts at x 100, far from it, and
 * has health 3 so that hits on it can be counted. Vectors are compared as text, so they match at
 * the precision ToString prints.
 */
using Spine.Unity;
using UnityEngine;
using Xunit;

/// <summary>
/// Patrol and sight, attack, charge: bunnies as the example builds them.
/// </summary>
public class BunnyTests : SceneTest
{
    private readonly GameObject player;

    public BunnyTests()
    {
        player = Level.At("Player", 100, 0);
        player.tag = "Player";
        player.AddComponent<Collider2D>();
        player.AddComponent<HealthScript>().MaxHealth = 3;
    }

    private static BunnyScript Bunny(string tag, GameObject bullet = null)
    {
        return Level.Bunny(Level.At("Bunny", 0, 0), tag, bullet, Level.At("Waypoint", 5, 0), Level.At("Waypoint", -5, 0));
    }

    [Fact]
    public void PatrolsItsWaypointsInTurn()
    {
        BunnyScript bunny = Bunny("Good");
        var body = bunny.GetComponent<Rigidbody2D>();
        Play(Frame);
        Assert.Equal(new Vector2(5, 50).ToString(), body.velocity.ToString());
        Assert.Equal("InAir", bunny.GetComponent<SkeletonAnimation>().AnimationName);

        // Landed near the first waypoint, it turns to the second once jumpTimeout has passed.
        bunny.transform.position = new Vector3(4, 0, 0);
        body.velocity = Vector2.zero;
        // After 0.5 s it idles at the waypoint, and by 1.1 s it jumps toward x -5 at speed 5.
        Play(0.5f);
        Assert.Equal("Idle", bunny.GetComponent<SkeletonAnimation>().AnimationName);
        Play(0.6f);
        Assert.Equal(-5, body.velocity.x);
    }

    [Fact]
    public void AGoodBunnyStandsUntilThePlayerHasPassed()
    {
        BunnyScript bunny = Bunny("Good");
        player.transform.position = new Vector3(2, 0, 0);
        Play(2);
        Assert.Same(bunny.idlePlayerLeavesState, bunny.currentState);
        Assert.Equal(Vector2.zero.ToString(), bunny.GetComponent<Rigidbody2D>().velocity.ToString());

        // With the player at x 2 the good bunny waits with zero velocity, at x 3.5 it still waits,
        // and at x 4.5 it patrols, so the distance that frees it lies between 3.5 and 4.5.
        player.transform.position = new Vector3(3.5f, 0, 0);
        Play(Frame);
        Assert.Same(bunny.idlePlayerLeavesState, bunny.currentState);
        player.transform.position = new Vector3(4.5f, 0, 0);
        Play(2 * Frame);
        Assert.Same(bunny.patrolState, bunny.currentState);
    }

    [Fact]
    public void WithNoPlayerItIdlesThenGoesBackToWhatItDid()
    {
        BunnyScript bunny = Bunny("Evil", Level.Bullet("Evil Bullet"));
        player.transform.position = new Vector3(2, 0, 0);
        Play(2 * Frame);
        Assert.Same(bunny.shootState, bunny.currentState);

        // Deactivating the player hides it from name and tag searches, which skip objects not
        // active in the hierarchy. Within 0.5 s the bunny idles, and once the player is back it
        // shoots again.
        player.SetActive(false);
        Play(0.5f);
        Assert.Same(bunny.idleState, bunny.currentState);
        player.SetActive(true);
        Play(2 * Frame);
        Assert.Same(bunny.shootState, bunny.currentState);
    }

    [Fact]
    public void AnEvilShooterShootsAtThePlayerOncePerShotTimeout()
    {
        BunnyScript bunny = Bunny("Evil", Level.Bullet("Evil Bullet"));
        player.transform.position = new Vector3(0, 2, 0);
        Play(2.1f);
        GameObject bullet = GameObject.Find("Evil Bullet");
        // The first bullet sits at the player's point (0, 2) and moves up at 13; one bullet exists
        // at 3.6 s and a second appears by 4.1 s.
        Assert.Equal(new Vector3(0, 2, 0).ToString(), bullet.transform.position.ToString());
        Assert.Equal(new Vector2(0, 13).ToString(), bullet.GetComponent<Rigidbody2D>().velocity.ToString());
        Play(1.5f);
        Assert.Single(GameObject.FindGameObjectsWithTag("Bullet"));
        Play(0.5f);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Bullet").Length);

        // Out of sightRangeExt it patrols again.
        player.transform.position = new Vector3(0, 4.5f, 0);
        Play(2 * Frame);
        Assert.Same(bunny.patrolState, bunny.currentState);
    }

    [Fact]
    public void AnEvilFollowerJumpsAfterThePlayerDownToStoppingDistance()
    {
        BunnyScript bunny = Bunny("Evil");
        var body = bunny.GetComponent<Rigidbody2D>();
        player.transform.position = new Vector3(-2.5f, 0, 0);
        Play(Frame);
        Play(Frame);
        Assert.Same(bunny.followState, bunny.currentState);
        // Two frames bring it into followState and a jump of speed 5 toward the player at x -2.5.
        Assert.Equal(new Vector2(-5, 50).ToString(), body.velocity.ToString());

        player.transform.position = new Vector3(-1.5f, 0, 0);
        body.velocity = Vector2.zero;
        // At 1.5 units from the player it stays still for 1.2 s, so 1.5 lies within its stopping
        // distance.
        Play(1.2f);
        Assert.Equal(Vector2.zero.ToString(), body.velocity.ToString());
    }

    [Fact]
    public void AnEvilBunnyHurtsWhatItTouchesAndDiesOnThePlayer()
    {
        BunnyScript bunny = Bunny("Evil");
        BunnyScript good = Bunny("Good");
        Play(Frame);

        bunny.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(good.gameObject, Vector2.up));
        Play(Frame);
        // Touching the good bunny takes that bunny's health to 0 while the evil one lives on;
        // touching the player costs one point, removes the evil bunny and leaves Evil Blood.
        Assert.Equal(0, good.GetComponent<HealthScript>().Health);
        Assert.True(bunny);

        bunny.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(player, Vector2.up));
        Play(Frame);
        Assert.Equal(2, player.GetComponent<HealthScript>().Health);
        Assert.False(bunny);
        Assert.NotNull(GameObject.Find("Evil Blood"));
    }

    [Fact]
    public void AChargingBunnyChargesCoolsDownAndChargesAgain()
    {
        GameObject obj = Level.At("Charger", 0, 0);
        obj.tag = "Evil";
        obj.AddComponent<MoveScript>();
        // The charger is built by hand rather than by Level.Bunny, with flipX starting true and
        // maxSpeed 5.
        obj.AddComponent<SkeletonAnimation>().skeleton.flipX = true;
        var body = obj.AddComponent<Rigidbody2D>();
        var bunny = obj.AddComponent<BunnyScriptCharge>();
        bunny.maxSpeed = 5;
        player.transform.position = new Vector3(-2, 0, 0);

        Play(2 * Frame);
        Assert.Same(bunny.chargeState, bunny.currentState);
        Assert.False(obj.GetComponent<SkeletonAnimation>().skeleton.flipX);
        // Speed builds up: after two frames it is 5 times one frame, and at 1.3 s it is 5. With
        // velocity zeroed it then rests for 1.8 s and charges again within 0.3 s more.
        Assert.Equal(-5 * Frame, body.velocity.x, 3);
        Play(1.3f);
        Assert.Equal(-5, body.velocity.x, 3);
        body.velocity = Vector2.zero;
        Play(1.8f);
        Assert.Equal(0, body.velocity.x);
        Play(0.3f);
        Assert.True(body.velocity.x < 0);

        player.transform.position = new Vector3(-5, 0, 0);
        // With the player moved to x -5 the charger goes back to patrolState.
        Play(Frame);
        Assert.Same(bunny.patrolState, bunny.currentState);
    }
}
