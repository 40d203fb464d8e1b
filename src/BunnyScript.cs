/*
 * Base controller for bunny enemies: a state machine over IBunnyState objects, plus jump, shoot
 * and contact-damage helpers that the states call. Awake builds one instance of each state bound
 * to this bunny, and Start begins in patrol. Any code may assign currentState; on the next Update,
 * a change from prevState triggers onStateLeft and onStateEnter before the current state's
 * UpdateState runs. Update also switches to idle when no Player-tagged object exists, and picks
 * the InAir or Idle animation from ground contact.
 */
using System;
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


public class BunnyScript : MonoBehaviour {

    /* advanced behaviour */

    public bool canShoot;

    /* skins */
    public bool isAmmo = true;

    /* control */ 
    public float sightRange = 3f, sightRangeExt = 4f;
    public float stoppingDistance = 2f;
    /// <summary>
    /// jumpTimeout is measured in seconds against Time.realtimeSinceStartup.
    /// </summary>
    public float jumpTimeout = 800f;
    public float shotTimeout = 2f;
    /// <summary>
    /// jumpNext is the earliest time the next jump may start; shotLast is when the last shot was
    /// fired.
    /// </summary>
    protected float jumpNext = 0f, shotLast = 0f;

    /* stuff */
    private SkeletonAnimation skeletonAnimation;
    private MoveScript movementScript;
    private string jumpingAnimation;
    private string idleAnimation;
    public GameObject Bullet;
    public GameObject EvilBlood;
    public GameObject[] wayPoints;

    [HideInInspector]
    public Transform chaseTarget;
    [HideInInspector]
    public ShootState shootState;
    [HideInInspector]
    public FollowState followState;
    [HideInInspector]
    public PatrolState patrolState;
    [HideInInspector]
    public IdleState idleState;
    [HideInInspector]
    public IdleUntilPlayerLeavesState idlePlayerLeavesState;
    public IBunnyState currentState;
    public IBunnyState prevState;

    void Awake()
    {
        /* initalize states */
        shootState = new ShootState(this);
        followState = new FollowState(this);
        patrolState = new PatrolState(this);
        idleState = new IdleState(this);
        idlePlayerLeavesState = new IdleUntilPlayerLeavesState(this);
    }

    // Use this for initialization
    void Start()
    {
        currentState = patrolState;

        skeletonAnimation = gameObject.GetComponent<SkeletonAnimation>();
        movementScript = gameObject.GetComponent<MoveScript>();
        jumpingAnimation = "InAir";
        idleAnimation = "Idle";
    }
	
	// Update is called once per frame
	public virtual void Update () {
        /* stop chasing the player if no player exists */
        if (GameObject.FindGameObjectWithTag("Player") == null)
        {
            // The interrupted state is kept in idleState.tempState.
            idleState.tempState = currentState;
            currentState = idleState;
        }

        /* updating state */ 
        if(prevState != currentState)
        {
            if(prevState != null) prevState.onStateLeft();
            prevState = currentState;
            currentState.onStateEnter();
        }

        currentState.UpdateState();
        


        /* animation stuff */
        if (!movementScript.OnGround())
        {
            skeletonAnimation.AnimationName = jumpingAnimation;
        }

        else
        {
            skeletonAnimation.AnimationName = idleAnimation;
        }


        /* somehack */
        MoveScript moveScr = GetComponent<MoveScript>();
        Rigidbody2D rb2d = GetComponent<Rigidbody2D>();
        // A grounded bunny that is not rising (vertical speed at most 0.01) has its horizontal
        // speed zeroed through move(0, false). A jump started this frame keeps its speed because
        // its upward velocity exceeds 0.01.
        if (moveScr.OnGround()){
            if (rb2d.velocity.y <= 0.01)
            {
                moveScr.move(0, false);
            }
        }

    }
    void OnTriggerEnter(Collider other)
    {
        print("ontriggerenter");
    }

    /* bad bunny only */
    public virtual void setToAttackState(){
        currentState = canShoot ? shootState : followState;
    }

    /// <summary>
    /// Faces the bunny by the sign of x (positive sets flipX) and calls move at most once per
    /// jumpTimeout. move applies the full jump only while grounded.
    /// </summary>
    public void jumpTo(float x)
    {

        /* facing direction */
        if (skeletonAnimation != null)
        {
            if (x > 0)
            {
                skeletonAnimation.skeleton.flipX = true;
            }
            else
            {
                skeletonAnimation.skeleton.flipX = false;
            }
        }
        float curTime = Time.realtimeSinceStartup;

        if (curTime > jumpNext)
        {
            MoveScript moveScr = GetComponent<MoveScript>();
            moveScr.move(x, true);   
            jumpNext = curTime + jumpTimeout;
        }
    }
    public void shootTo(Vector3 direction)
    {

        float curTime = Time.realtimeSinceStartup;

        // direction is used as given: the bullet starts 2 units along it and moves at 13 times it,
        // so a unit vector gives speed 13. z is dropped when it becomes a Vector2.
        if (curTime > shotLast + shotTimeout)
        {
            shotLast = curTime;

            GameObject bullet = Instantiate
                (Bullet, this.transform.position + direction * 2, Quaternion.identity)
                as GameObject;
            Vector2 velo = direction * 13;
            Rigidbody2D rb = bullet.GetComponent<Rigidbody2D>();
            rb.velocity = velo;
        }
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        
        // Contact damage comes only from Evil-tagged bunnies. Both Player and Good-tagged objects
        // lose 1 health, and touching the Player also destroys the bunny with evil blood.
        if (this.tag.Equals("Evil"))
        {
            if (collision.gameObject.CompareTag("Player") || collision.gameObject.CompareTag("Good"))
            {
                if (collision.gameObject.CompareTag("Player"))
                {
                    Instantiate(EvilBlood, this.transform.position, Quaternion.identity);
                    Destroy(gameObject);

                }

                HealthScript hs = collision.collider.GetComponent<HealthScript>();
                hs.hit(1);
            }
        }
        
    }

}
