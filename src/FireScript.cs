/*
 * Fires Bullet prefabs toward a target point at most once per ReloadTime seconds; Update advances
 * the timer. Each shot starts 2 units from the origin along the aim, moves at speed along that
 * unit direction, and knocks the shooter back through its MoveScript. The three-argument form
 * returns whether a shot was fired.
 */
using UnityEngine;

public class FireScript : MonoBehaviour {

    public GameObject Bullet;
    public float ReloadTime = 0.3f;
    private float fireTimer;
	// Use this for initialization
	void Start () {
        fireTimer = ReloadTime;
	}

    public void Fire(Vector3 targetPos, float speed)
    {
        Fire(targetPos, this.transform.position, speed);
    }

    public bool Fire(Vector3 targetPos, Vector3 shootPos, float speed)
    {
        if(fireTimer > ReloadTime)
        {
            fireTimer = 0;
            Vector3 dir = (targetPos - shootPos).normalized;
            GameObject bullet = Instantiate
                (Bullet, shootPos + dir * 2, Quaternion.identity)
                as GameObject;



            Vector2 velo = dir * speed;
            MoveScript moveScr = GetComponent<MoveScript>();
            moveScr.Knockback(dir);



            Rigidbody2D rb = bullet.GetComponent<Rigidbody2D>();
            rb.velocity = velo;
            return true;

        }
        return false;

    }
	
	// Update is called once per frame
	void Update () {
        fireTimer += Time.deltaTime;
    }
}
