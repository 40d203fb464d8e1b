/*
 * Chooses the player character's Spine animation each frame from input and ground contact, and
 * aims the upper body bone at the mouse cursor. Update picks shooting, in-air, running (flipping
 * the skeleton by direction) or idle. Hit and Dead are called from outside, and Dead stops both
 * that choice and the aiming. The aim runs in UpdateLocal, which Start subscribes to the
 * skeleton's UpdateLocal event.
 */
using UnityEngine;
using Spine.Unity;
using Spine;

public class BunnyKillerAnimationHandler : MonoBehaviour
{

    private SkeletonAnimation skeletonAnimation;
    private MoveScript movementScript;
    private Bone upperbody;
    private bool dead;

    private string runningAnimation;
    private string idleAnimation;
    private string shootingAnimation;
    private string airAnimation;
    private string hitAnimation;
    private string deadAnimation;

    // Use this for initialization
    void Start()
    {
        skeletonAnimation = gameObject.GetComponent<SkeletonAnimation>();
        skeletonAnimation.UpdateLocal += UpdateLocal;
        upperbody = skeletonAnimation.skeleton.FindBone("Upperbody");
        movementScript = gameObject.GetComponent<MoveScript>();

        runningAnimation = "Running";
        idleAnimation = "Idle";
        shootingAnimation = "Shooting";
        airAnimation = "InAir";
        hitAnimation = "Hit";
        deadAnimation = "Dead";

        dead = false;
    }

    // Update is called once per frame
    void Update()
    {
        // GetAxisRaw gives -1, 0 or 1 for key input, which the exact comparisons below rely on;
        // fractional stick values fall through to idle.
        float dir = Input.GetAxisRaw("Horizontal");


        if (!dead)
        {
            if (Input.GetButton("Fire1"))
            {
                skeletonAnimation.AnimationName = shootingAnimation;
            }
            else if (!movementScript.OnGround())
            {
                skeletonAnimation.AnimationName = airAnimation;
            }
            else if (dir == 1)
            {
                skeletonAnimation.AnimationName = runningAnimation;
                skeletonAnimation.Skeleton.FlipX = false;
            }
            else if (dir == -1)
            {
                skeletonAnimation.AnimationName = runningAnimation;
                skeletonAnimation.Skeleton.FlipX = true;
            }
            else
            {
                skeletonAnimation.AnimationName = idleAnimation;
            }
        }

    }
    public void Hit()
    {
        skeletonAnimation.AnimationName = hitAnimation;
    }

    public void Dead()
    {
        dead = true;
        skeletonAnimation.AnimationName = deadAnimation;
    }

    public void UpdateLocal(ISkeletonAnimation skeletonRenderer)
    {
        if (!dead)
        {
            // The aim origin is 2.4 units above the pivot, converted to screen pixels so it can be
            // compared with the mouse position.
            Vector3 targetPos = new Vector3(transform.position.x, transform.position.y + 2.4f, 0);
            targetPos = Camera.main.WorldToScreenPoint(targetPos);
            var dir = Input.mousePosition - targetPos;
            float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;

            if (!skeletonAnimation.skeleton.FlipX)
            {
                angle = Mathf.Clamp(angle, -30, 60);
            }
            else
            {
                // Mirroring for a flipped skeleton turns a cursor straight left (180 degrees) into
                // 0 and leaves straight up at 90. Results lie in [0, 360).
                angle = 180 - angle;
                // Values between 60 and 180 clamp to 60, and values between 180 and 330 clamp to
                // 330, matching the unflipped -30 to 60 range written as 330 through 60.
                if (angle > 60 && angle < 270 && angle < 180)
                {
                    angle = 60;
                }
                if (angle < 330 && angle > 60 && angle > 180)
                {
                    angle = 330;
                }
            }

            // Offsets the bone's current rotation by the aim angle rather than replacing it.
            upperbody.Rotation -= angle;

        }
    }

}
