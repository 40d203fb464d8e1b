using UnityEngine;

/// <summary>
/// Jumps toward the waypoints in turn, and watches for the player within sightRange.
/// </summary>
public class PatrolState : IBunnyState
{
    private BunnyScript bunny;
    private int wayPoint;

    public PatrolState(BunnyScript bunny)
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
        if (player != null && Vector3.Distance(player.transform.position, bunny.transform.position) < bunny.sightRange)
        {
            bunny.chaseTarget = player.transform;
            // Only Evil bunnies attack. The others stand until the player has left.
            if (bunny.CompareTag("Evil"))
            {
                bunny.setToAttackState();
            }
            else
            {
                bunny.currentState = bunny.idlePlayerLeavesState;
            }
            return;
        }

        if (bunny.wayPoints == null || bunny.wayPoints.Length == 0) return;

        float dx = bunny.wayPoints[wayPoint].transform.position.x - bunny.transform.position.x;
        if (Mathf.Abs(dx) < bunny.stoppingDistance)
        {
            // Waypoints are visited in turn, round the list.
            wayPoint = (wayPoint + 1) % bunny.wayPoints.Length;
        }
        else
        {
            bunny.jumpTo(Mathf.Sign(dx));
        }
    }
}
