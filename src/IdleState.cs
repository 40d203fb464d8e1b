using UnityEngine;

/// <summary>
/// Stands while no Player is in the scene, then goes back to the state parked in tempState.
/// </summary>
public class IdleState : IBunnyState
{
    private BunnyScript bunny;
    private IBunnyState parked;

    public IdleState(BunnyScript bunny)
    {
        this.bunny = bunny;
    }

    /// <summary>
    /// BunnyScript parks the current state here on every frame without a player, this one
    /// included, so parking idle itself keeps the state parked before it.
    /// </summary>
    public IBunnyState tempState
    {
        get { return parked; }
        set
        {
            if (value != this) parked = value;
        }
    }

    public void onStateEnter()
    {
    }

    public void onStateLeft()
    {
    }

    public void UpdateState()
    {
        if (GameObject.FindGameObjectWithTag("Player") != null)
        {
            bunny.currentState = tempState;
        }
    }
}
