using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, with Time, Input and GameStats' counters set back, and
/// plays it as the host does.
/// </summary>
public abstract class SceneTest
{
    protected const float Frame = 1 / 60f;

    protected SceneTest()
    {
        Engine.Reset();
        GameStats.goodBunniesKilled = GameStats.badBunniesKilled = 0;
    }

    /// <summary>
    /// Plays whole frames; a body in grounded gets its ground contact before each, as physics would.
    /// </summary>
    protected static void Play(float seconds, GameObject grounded = null)
    {
        for (int i = 0; i < System.Math.Round(seconds / Frame); i++)
        {
            if (grounded) grounded.SendMessage("OnCollisionStay2D", new Collision2D(GameObject.Find("Ground") ?? new GameObject("Ground"), Vector2.up));
            Engine.Step(Frame);
        }
    }
}
