/*
 * Tracks hit points from MaxHealth and handles death. hit lowers health, never below 0. An object
 * with BunnyKillerAnimationHandler is treated as the player: it plays the hit animation and shows
 * the scene objects health1 to health3 as its life display. The hit that reaches 0 calls die,
 * which also runs from outside callers. Update destroys the object DestroyDelay seconds after it
 * is dead.
 */
using UnityEngine;

public class HealthScript : MonoBehaviour {

    public int MaxHealth = 5;
    public int Health;
    private BunnyKillerAnimationHandler animationHandler = null;

    /* Index of life graphical representations for Player */ 
    private GameObject health1, health2, health3;

    public GameObject EvilBlood;

    private float destroyTimer;
    public float DestroyDelay;

	// Use this for initialization
	void Start () {

        Health = MaxHealth;
        animationHandler = gameObject.GetComponent<BunnyKillerAnimationHandler>();

        health1 = GameObject.Find("health1");
        health2 = GameObject.Find("health2");
        health3 = GameObject.Find("health3");
	}
	
	// Update is called once per frame
	void Update () {
        if (IsDead())
        {
            destroyTimer += Time.deltaTime;
        }
        // destroyTimer grows only while dead, so removal waits DestroyDelay seconds from death.
        if(destroyTimer > DestroyDelay)
        {
            Destroy(this.gameObject);
        }

	}
    void OnGUI()
    {
    }

    public int hit(int damage)
    {
        int newHealth = Health - damage;

        // Clamping keeps health at 0, so hitting a dead object gives hitVal 0. For example, Health
        // 1 and damage 3 give newHealth 0 and hitVal -1.
        if(newHealth < 0)
        {
            newHealth = 0;
        }

        int hitVal = newHealth - Health;

        Health = newHealth;

        if(animationHandler != null)
        {
            animationHandler.Hit();

            // Health values other than 1 to 3 hide all three icons.
            switch (Health)
            {
                case 3:
                    health1.SetActive(true);
                    health2.SetActive(true);
                    health3.SetActive(true);
                    break;
                case 2:
                    health1.SetActive(true);
                    health2.SetActive(true);
                    health3.SetActive(false);
                    break;

                case 1:
                    health1.SetActive(true);
                    health2.SetActive(false);
                    health3.SetActive(false);
                    break;
                default:
                    health1.SetActive(false);
                    health2.SetActive(false);
                    health3.SetActive(false);
                    break;

            }

        }
        // Non-player deaths here add to badBunniesKilled. die runs only on the hit that brings
        // health to 0, not on repeat hits.
        if (Health == 0 && hitVal < 0)
        {
            if(animationHandler == null)
            {
                GameStats.badBunniesKilled++;
            }
            die() ;
        }
        // The camera shakes on any hit to an object with Player, even one that does no damage.
        if (GetComponent<Player>() != null)
        {
            Camera.main.GetComponent<CamFollow>().Shake();
        }
        return hitVal;
	}

    public bool IsDead()
    {
        return Health <= 0;
    }

    public void die()
    {
        // Forcing Health to 0 lets a direct die call, for example from a death zone, still make
        // IsDead true and start the destroy timer.
        Health = 0;
        if (animationHandler != null)
        {
            animationHandler.Dead();
        }
        Player p = GetComponent<Player>();
        if (p != null)
        {
            p.enabled = false;
        }
        if (GetComponent<Boss>() != null)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("Ending");
        }
        if (this.tag.Equals("Evil"))
        {
            Instantiate(EvilBlood, this.transform.position, Quaternion.identity);
        }
    }
}
