using UnityEngine;

/// <summary>
/// Jumps after chaseTarget down to stoppingDistance.
/// </summary>
public class FollowState : IBunnyState
{
    private BunnyScript bunny;

    public FollowState(BunnyScript bunny)
    {
        this.bunny = bunny;
    }

    /// <summary>
    /// The attacking states give up, back to patrolState, once chaseTarget is gone or farther than
    /// sightRangeExt.
    /// </summary>
    public static bool lostTarget(BunnyScript bunny)
    {
        if (bunny.chaseTarget == null || Vector3.Distance(bunny.chaseTarget.position, bunny.transform.position) > bunny.sightRangeExt)
        {
            bunny.currentState = bunny.patrolState;
            return true;
        }
        return false;
    }

    public void onStateEnter()
    {
    }

    public void onStateLeft()
    {
    }

    public void UpdateState()
    {
        if (lostTarget(bunny)) return;

        float dx = bunny.chaseTarget.position.x - bunny.transform.position.x;
        if (Vector3.Distance(bunny.chaseTarget.position, bunny.transform.position) > bunny.stoppingDistance)
        {
            bunny.jumpTo(Mathf.Sign(dx));
        }
    }
}
