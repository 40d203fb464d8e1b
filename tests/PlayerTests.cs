/*
 * Drives the player through Input and checks velocities, bullets, the Spine animation and the
 * Upperbody bone. Each test starts with the main camera and a player built by Level.Player with a
 * Bullet prefab. No physics runs, so the body's velocity changes only through the player's
 * scripts.
 */
using Spine.Unity;
using UnityEngine;
using Xunit;

/// <summary>
/// Run and jump, aim and shoot: the player as the example builds it.
/// </summary>
public class PlayerTests : SceneTest
{
    private readonly GameObject player;
    private readonly Rigidbody2D body;

    public PlayerTests()
    {
        Level.MainCamera();
        player = Level.Player(Level.Bullet("Bullet"));
        body = player.GetComponent<Rigidbody2D>();
    }

    [Fact]
    public void RunsJumpsAndBoostsWhileJumpIsHeld()
    {
        Input.SetAxisRaw("Horizontal", -1);
        Play(Frame, player);
        Assert.Equal(-5, body.velocity.x);

        Input.SetButton("Jump", true);
        Play(Frame, player);
        Assert.Equal(50, body.velocity.y);

        // Three frames of ground grace, then lift that tapers and ends 0.25 s after the jump.
        Play(3 * Frame);
        Play(Frame);
        float lifted = body.velocity.y;
        // A y above 50 shows the lift, a higher value at 0.25 s shows it still adds, and an
        // unchanged y 0.1 s later shows it has ended.
        Assert.True(lifted > 50);
        Play(0.25f);
        Assert.True(body.velocity.y > lifted);
        float top = body.velocity.y;
        Play(0.1f);
        Assert.Equal(top, body.velocity.y);
    }

    [Fact]
    public void AirControlNeverReachesMoveSpeed()
    {
        body.velocity = new Vector2(0, 1);
        Input.SetAxisRaw("Horizontal", 1);
        Play(Frame);
        // In the air one frame of full input gives 0.5, and a second later x lies between 4 and
        // 4.999, still below the ground speed 5.
        Assert.Equal(0.5f, body.velocity.x, 3);
        Play(1);
        Assert.InRange(body.velocity.x, 4, 4.999f);
    }

    [Fact]
    public void KnockbackIgnoresGroundInputFor02Seconds()
    {
        Input.SetAxisRaw("Horizontal", 1);
        Play(Frame, player);
        player.GetComponent<MoveScript>().Knockback(new Vector2(1, 0));
        // Knockback from +x throws the body to (-5, 10); ground input has no effect at 0.15 s and
        // steers it again by 0.25 s.
        Assert.Equal(new Vector2(-5, 10).ToString(), body.velocity.ToString());
        Play(0.15f, player);
        Assert.Equal(-5, body.velocity.x);
        Play(0.1f, player);
        Assert.Equal(5, body.velocity.x);
    }

    [Fact]
    public void ShootsTowardTheMouseOncePerReloadTime()
    {
        // The mouse level with the shooting point, 2.4 units above the pivot, to the right.
        Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(5, 2.4f, 0));
        Input.SetButton("Fire1", true);
        Play(2 * Frame, player);

        GameObject bullet = GameObject.Find("Bullet");
        // The bullet starts at (2, 2.4) and flies level at 20 toward the mouse while the player
        // moves at -5. A second bullet comes between 0.25 s and 0.35 s later.
        Assert.Equal(new Vector3(2, 2.4f, 0).ToString(), bullet.transform.position.ToString());
        Assert.Equal(new Vector2(20, 0).ToString(), bullet.GetComponent<Rigidbody2D>().velocity.ToString());
        Assert.Equal(-5, body.velocity.x);
        Assert.Equal("Shooting", player.GetComponent<SkeletonAnimation>().AnimationName);

        Play(0.25f, player);
        Assert.Single(GameObject.FindGameObjectsWithTag("Bullet"));
        Play(0.1f, player);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Bullet").Length);
    }

    [Fact]
    public void AnimationPrefersShootingThenAirThenRunning()
    {
        var animation = player.GetComponent<SkeletonAnimation>();
        Play(Frame);
        Assert.Equal("Idle", animation.AnimationName);

        Input.SetAxisRaw("Horizontal", -1);
        Play(Frame, player);
        Assert.Equal("Running", animation.AnimationName);
        // Running left sets FlipX; four frames later the animation is InAir, and Fire1 then takes
        // priority over it.
        Assert.True(animation.Skeleton.FlipX);

        Play(4 * Frame);
        Assert.Equal("InAir", animation.AnimationName);

        Input.SetButton("Fire1", true);
        Play(Frame);
        Assert.Equal("Shooting", animation.AnimationName);
    }

    [Theory]
    [InlineData(false, 0, 1, -60)]
    [InlineData(false, 0, -1, 30)]
    [InlineData(true, 0, 1, -60)]
    [InlineData(true, 0, -1, -330)]
    [InlineData(true, -1, 0, 0)]
    public void AimsTheUpperbodyWithinItsLimits(bool facingLeft, float mouseX, float mouseY, float rotation)
    {
        var animation = player.GetComponent<SkeletonAnimation>();
        Play(Frame);
        animation.Skeleton.FlipX = facingLeft;
        Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(mouseX, 2.4f + mouseY, 0));
        Play(Frame);
        // Facing right, the aim goes from -60 up to 30 down; -330 is the angle 30 one turn lower,
        // and facing left with the mouse straight to the side gives 0.
        Assert.Equal(rotation, animation.Skeleton.FindBone("Upperbody").Rotation, 3);
    }

    [Fact]
    public void ADeadPlayerIgnoresInput()
    {
        Play(Frame);
        player.GetComponent<HealthScript>().die();
        Input.SetAxisRaw("Horizontal", 1);
        Input.SetButton("Fire1", true);
        Play(0.5f, player);

        // After die, input moves nothing, fires nothing, and the Dead animation stays.
        Assert.Equal(0, body.velocity.x);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Bullet"));
        Assert.Equal("Dead", player.GetComponent<SkeletonAnimation>().AnimationName);
    }
}
