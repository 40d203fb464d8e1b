/*
 * A projectile that destroys itself after 10 seconds. Its first collision with a HealthScript
 * object deals 1 damage, leaves blood, shakes the camera and counts a good bunny kill. Any
 * collision makes it inactive and slowed by drag, and an inactive bullet turns into a Bunny prefab
 * 2 seconds later.
 */
using UnityEngine;

public class BulletScript : MonoBehaviour {

	private float destroyTimer;
    private bool active = true;

    private float spawnTimer;
    public GameObject Bunny;
    private bool spawned;
    public GameObject Blood;

	// Use this for initialization
	void Start () {
        gameObject.tag = "Bullet";

	}
	
	// Update is called once per frame
	void Update () {
		destroyTimer += Time.deltaTime;
		if (destroyTimer > 10) {
			Destroy(gameObject);
		}

        if (!active)
        {
            spawnTimer += Time.deltaTime;
            // spawned blocks a second Bunny in case Update runs again before the destroyed object
            // goes away.
            if(spawnTimer > 2 && !spawned)
            {
                spawned = true;
                Instantiate(Bunny, this.transform.position, Quaternion.identity);
                Destroy(this.gameObject);
            }            
        }
    }

    void OnCollisionEnter2D(Collision2D coll) {
        HealthScript hs = coll.gameObject.GetComponent<HealthScript>();
        if (hs != null && active)
        {
            hs.hit(1);
            Destroy(gameObject);
            Instantiate(Blood, this.transform.position, Quaternion.identity);
            Camera.main.GetComponent<CamFollow>().Shake();
            GameStats.goodBunniesKilled++;
        }
        active = false;
        GetComponent<Rigidbody2D>().drag = 1;
    }
}
