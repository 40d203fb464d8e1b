/*
 * Tests the camera, fog, piston, sound, background layer and frame-rate settings: each test places
 * an object with Level.At, adds components, plays frames and then checks velocities, colours or
 * settings. Vectors are compared through their ToString form.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The camera, scenery and sound.
/// </summary>
public class SceneryTests : SceneTest
{
    [Fact]
    public void TheCameraLeadsThePlayerStaysAboveMinYAndShakes()
    {
        GameObject camera = Level.MainCamera();
        var body = camera.GetComponent<Rigidbody2D>();
        GameObject player = Level.At("Player", 10, -20);
        player.tag = "Player";
        player.AddComponent<Rigidbody2D>().velocity = new Vector2(4, 0);

        // A lead of 2 ahead of x 10, and y held at MinY -5.
        Play(1);
        // The expected string is (48, -10): x is (10 + 2) * 4 and y is -5 * 2.
        string steady = new Vector2((10 + 2) * 4, -5 * 2).ToString();
        Assert.Equal(steady, body.velocity.ToString());
        camera.GetComponent<CamFollow>().Shake();
        // One frame after Shake, the velocity must differ from the steady one.
        Play(Frame);
        Assert.NotEqual(steady, body.velocity.ToString());
        // A further second later, the velocity must be steady again.
        Play(1);
        Assert.Equal(steady, body.velocity.ToString());

        Object.Destroy(player);
        // Once the player is destroyed, the camera's velocity must be zero after two frames.
        Play(2 * Frame);
        Assert.Equal(Vector2.zero.ToString(), body.velocity.ToString());
    }

    [Fact]
    public void TheFogSweepsBetween04And095()
    {
        GameObject fog = Level.At("Fog", 0, 0);
        var sprite = fog.AddComponent<SpriteRenderer>();
        sprite.color = new Color(1, 1, 1, 0.5f);
        fog.AddComponent<FogAnimation>();
        // Min starts at 1 and max at 0, so the first sample sets both.
        float min = 1, max = 0;
        // 1500 frames at 1/60 s each is 25 seconds of sampling.
        for (int i = 0; i < 1500; i++)
        {
            Play(Frame);
            min = Mathf.Min(min, sprite.color.a);
            max = Mathf.Max(max, sprite.color.a);
        }
        Assert.Equal(0.4f, min, 2);
        Assert.Equal(0.95f, max, 2);
    }

    [Fact]
    public void ThePistonMovesPathOutAndBackEachCycle()
    {
        GameObject piston = Level.At("Piston", 0, 0);
        var body = piston.AddComponent<Rigidbody2D>();
        piston.AddComponent<PistonScript>().Path = new Vector3(0, 2, 0);
        Play(Frame);
        // A path of 2 covered in half a second gives a speed of 4.
        Assert.Equal(4, body.velocity.y);
        Play(0.5f);
        Assert.Equal(-4, body.velocity.y);
        Play(0.5f + 2 * Frame);
        Assert.Equal(4, body.velocity.y);
    }

    [Fact]
    public void SoundLayerAndFrameRateAreSet()
    {
        GameObject obj = Level.At("Scenery", 0, 0);
        var sound = obj.AddComponent<HitSound>();
        sound.Sound = obj.AddComponent<AudioSource>();
        obj.AddComponent<MeshRenderer>();
        obj.AddComponent<Background>();
        obj.AddComponent<CapFramerate>();
        // Playing one frame lets the components' start-up run before the checks.
        Play(Frame);

        // A relative velocity of (6, 8) has magnitude 10, which must give a volume of 0.5.
        obj.SendMessage("OnCollisionEnter2D", new Collision2D(obj, Vector2.up) { relativeVelocity = new Vector2(6, 8) });
        Assert.Equal(0.5f, sound.Sound.volume, 4);
        Assert.True(sound.Sound.isPlaying);
        Assert.Equal("Parallax Background", obj.GetComponent<MeshRenderer>().sortingLayerName);
        Assert.Equal(0, QualitySettings.vSyncCount);
        Assert.Equal(60, Application.targetFrameRate);
    }
}
