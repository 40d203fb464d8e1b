/*
 * Moves the camera's Rigidbody2D toward the Player-tagged object by setting its velocity in
 * proportion to the offset, using XSpeed and YSpeed per axis, so it eases in. The target is
 * shifted ahead by a lead that tracks half the player's x velocity and changes by at most 10 units
 * per second, and its height never goes below MinY. Shake adds random velocity jitter that fades
 * linearly over one second.
 */
using UnityEngine;

/**
 * Camera Follow Script
 */
public class CamFollow : MonoBehaviour
{
    public float XSpeed = 4.0f;
    public float YSpeed = 2.0f;
    public float MinY = -5;

    private float lead;
    private float shakeTimer;

    // Use this for initialization
    void Start()
    {

    }


    void Update()
    {
        Rigidbody2D rbc = GetComponent<Rigidbody2D>();

        GameObject target = GameObject.FindGameObjectWithTag("Player");

        shakeTimer -= Time.deltaTime;

        if (target)
        {
            Rigidbody2D rbp = target.GetComponent<Rigidbody2D>();
            float leadSpeed = 10.0f;
            float targetLead = rbp.velocity.x * 0.5f;
            lead += Mathf.Clamp(targetLead - lead, -Time.deltaTime * leadSpeed, Time.deltaTime * leadSpeed);
            Vector3 targetPos = target.transform.position + new Vector3(lead, 0, 0);

            if (targetPos.y < MinY)
            {
                targetPos.y = MinY;
            }
            Vector3 ourPos = transform.position;
            Vector2 vel = rbc.velocity;
            vel.x = (targetPos.x - ourPos.x) * XSpeed;
            vel.y = (targetPos.y - ourPos.y) * YSpeed;

            vel.x += Random.Range(-1f, 1f) * Mathf.Max(shakeTimer, 0) * 30f;
            vel.y += Random.Range(-1f, 1f) * Mathf.Max(shakeTimer, 0) * 30f;

            rbc.velocity = vel;
        }
        else
        {
            rbc.velocity = Vector2.zero;
        }
    }

    public void Shake()
    {
        shakeTimer = 1f;
    }
}
