/*
 * A bunny variant that attacks by charging. Awake repeats the base state setup and adds a
 * ChargeState, and setToAttackState always selects it instead of shooting or following. Its Update
 * keeps the base state stepping and the no-player idle switch, but leaves out the animation choice
 * and the landing stop. Flip sets the skeleton's facing from the sign of a direction.
 */
using UnityEngine;
using Spine;
using Spine.Unity;
using RAIN.Core;
using RAIN.Action;
using RAIN.Animation;
using RAIN.Belief;
using RAIN.BehaviorTrees;
using RAIN.Dialogs;
using RAIN.Entities;
using RAIN.Events;
using RAIN.Minds;
using RAIN.Motion;
using RAIN.Navigation;
using RAIN.Path;
using RAIN.Perception.Sensors;
using RAIN.Representation;
using RAIN.Serialization;
using RAIN.Utility;
using RAIN.Perception.Sensors.Mapped;

public class BunnyScriptCharge : BunnyScript {

    public float acceleration = 5f;
    public float maxSpeed = 50f;

    public float chargeDuration = 1.3f;
    public float chargeCooldown = 2f;

    [HideInInspector]
    public ChargeState chargeState;

    /// <summary>
    /// Unity runs this Awake in place of the base one, so every state must be built here too.
    /// </summary>
    void Awake()
    {
        /* initalize states */
        shootState = new ShootState(this);
        followState = new FollowState(this);
        patrolState = new PatrolState(this);
        idleState = new IdleState(this);
        idlePlayerLeavesState = new IdleUntilPlayerLeavesState(this);

        chargeState = new ChargeState(this);
    }

    // Use this for initialization
    void Start () {
        currentState = patrolState;
    }
	
    /// <summary>
    /// A positive dir sets flipX, the same facing rule as BunnyScript.jumpTo.
    /// </summary>
    public void Flip(float dir)
    {
        if (dir > 0)
        {
            gameObject.GetComponent<SkeletonAnimation>().skeleton.flipX = true;
        }
        else
        {
            gameObject.GetComponent<SkeletonAnimation>().skeleton.flipX = false;
        }
    }
	// Update is called once per frame
	public override void Update () {
        /* stop chasing the player if no player exists */
        if (GameObject.FindGameObjectWithTag("Player") == null)
        {
            idleState.tempState = currentState;
            currentState = idleState;
        }

        /* updating state */
        if (prevState != currentState)
        {
            if (prevState != null) prevState.onStateLeft();
            prevState = currentState;
            currentState.onStateEnter();
        }

        currentState.UpdateState();

    }

    public override void setToAttackState()
    {
        currentState = chargeState;
    }
}
