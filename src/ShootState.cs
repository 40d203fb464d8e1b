/// <summary>
/// Shoots at chaseTarget. BunnyScript.shootTo keeps the rate.
/// </summary>
public class ShootState : IBunnyState
{
    private BunnyScript bunny;

    public ShootState(BunnyScript bunny)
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
        // Returning here keeps chaseTarget from being read after lostTarget finds it null.
        if (FollowState.lostTarget(bunny)) return;

        // A zero gap gives a zero direction.
        bunny.shootTo((bunny.chaseTarget.position - bunny.transform.position).normalized);
    }
}
