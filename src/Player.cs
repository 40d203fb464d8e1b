using UnityEngine;

/**
 * Player controller script
 * 
 * @requires MoveScript, FireScript
 * @provides No exports
 */
public class Player : MonoBehaviour
{
    public float BulletSpeed = 20.0f;

    private MoveScript mover;
    private FireScript fireScript;

    // Use this for initialization
    void Start()
    {
        mover = GetComponent<MoveScript>();
        fireScript = GetComponent<FireScript>();
    }

    // Update is called once per frame. Disabled by HealthScript.die, it hands on no input.
    void Update()
    {
        // Jump jumps on the ground, and held in the air it boosts the jump.
        mover.move(Input.GetAxisRaw("Horizontal"), Input.GetButton("Jump"), Input.GetButton("Jump"));

        if (Input.GetButton("Fire1"))
        {
            // Shoots from 2.4 units above the pivot toward the mouse, the direction taken in screen
            // space as BunnyKillerAnimationHandler aims.
            Vector3 shootPos = new Vector3(transform.position.x, transform.position.y + 2.4f, 0);
            Vector3 dir = Input.mousePosition - Camera.main.WorldToScreenPoint(shootPos);
            dir.z = 0;
            fireScript.Fire(shootPos + dir, shootPos, BulletSpeed);
        }
    }
}
