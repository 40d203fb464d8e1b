/*
 * Holds a bunny still while a Player-tagged object is within sightRangeExt, and sends it back to
 * patrolState once none is found or the player is farther away.
 */
using UnityEngine;

/// <summary>
/// Stands until no player is within sightRangeExt, then patrols again.
/// </summary>
public class IdleUntilPlayerLeavesState : IBunnyState
{
    private BunnyScript bunny;

    public IdleUntilPlayerLeavesState(BunnyScript bunny)
    {
        this.bunny = bunny;
    }

    public void onStateEnter()
    {
    }

    public void onStateLeft()
    {
    }

    public void UpdateState()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        // PatrolState enters here within sightRange, so the player must pass sightRangeExt to end
        // this state.
        if (player == null || Vector3.Distance(player.transform.position, bunny.transform.position) > bunny.sightRangeExt)
        {
            bunny.currentState = bunny.patrolState;
        }
    }
}
