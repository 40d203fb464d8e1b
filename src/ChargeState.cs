/*
 * Charges the bunny at chaseTarget in bursts. Each burst fixes a side and start time, pushes the
 * body that way for chargeDuration, then idles through chargeCooldown. lostTarget runs first every
 * frame and may hand the bunny back to patrolState.
 */
using UnityEngine;

/// <summary>
/// Charges at chaseTarget: faces it, speeds up toward it for chargeDuration, waits chargeCooldown,
/// then charges again.
/// </summary>
public class ChargeState : IBunnyState
{
    private BunnyScriptCharge bunny;
    private float chargeStart;
    private float direction;

    public ChargeState(BunnyScriptCharge bunny)
    {
        this.bunny = bunny;
    }

    public void onStateEnter()
    {
        startCharge();
    }

    public void onStateLeft()
    {
    }

    public void UpdateState()
    {
        if (FollowState.lostTarget(bunny)) return;

        float elapsed = Time.fixedTime - chargeStart;
        // Between chargeDuration and chargeDuration plus chargeCooldown no velocity is set, so the
        // body keeps what it has.
        if (elapsed < bunny.chargeDuration)
        {
            Rigidbody2D rb2d = bunny.GetComponent<Rigidbody2D>();
            Vector2 vel = rb2d.velocity;
            // Only x changes. It grows by acceleration times frame time and is clamped to plus or
            // minus maxSpeed.
            vel.x = Mathf.Clamp(vel.x + direction * bunny.acceleration * Time.deltaTime, -bunny.maxSpeed, bunny.maxSpeed);
            rb2d.velocity = vel;
        }
        else if (elapsed > bunny.chargeDuration + bunny.chargeCooldown)
        {
            startCharge();
        }
    }

    private void startCharge()
    {
        // Sign gives 1 for a zero gap, so a target straight above is charged to the right.
        direction = Mathf.Sign(bunny.chaseTarget.position.x - bunny.transform.position.x);
        bunny.Flip(direction);
        chargeStart = Time.fixedTime;
    }
}
