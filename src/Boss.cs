/*
 * Drives a boss through a timed cycle: it walks one way for moveTime, stands still for
 * shakingTime, then spawns sonsPerSpawn copies of a prefab at its child named "Sphincter", one
 * every spawnCooldownTime, and then picks a random walk direction and repeats. Each timer compares
 * Time.fixedTime with lastStateSwitch, which goToState resets on every transition. Walking goes
 * through the sibling MoveScript.
 */
using UnityEngine;

public class Boss : MonoBehaviour
{

    enum BossState
    {
        WALKING_LEFT,
        WALKING_RIGHT,
        PRE_SPAWNING_SHAKING,
        SPAWNING
    }

    public GameObject SONS_OF_THE_APOCALYPSE;
    public int sonsPerSpawn;
    public float moveTime;
    public float shakingTime;
    public float spawnCooldownTime;

    private MoveScript mover;
    private float lastStateSwitch;
    private bool spawnOrJump;
    private int spawnSonsLeft;
    private float lastSonSpawned;
    private GameObject sphincter;

    private BossState state;

    // Use this for initialization
    void Start()
    {
        mover = GetComponent<MoveScript>();
        lastStateSwitch = Time.fixedTime;
        state = BossState.WALKING_LEFT;
        // The boss needs a child named "Sphincter"; spawned objects appear at its position.
        sphincter = transform.Find("Sphincter").gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        switch (state)
        {
            case BossState.WALKING_LEFT:
                mover.move(-1, false);
                if (Time.fixedTime - lastStateSwitch > moveTime)
                {
                    goToState(BossState.PRE_SPAWNING_SHAKING);
                }
                break;
            case BossState.WALKING_RIGHT:
                mover.move(1, false);
                if (Time.fixedTime - lastStateSwitch > moveTime)
                {
                    goToState(BossState.PRE_SPAWNING_SHAKING);
                }
                break;
            case BossState.PRE_SPAWNING_SHAKING:
                if (Time.fixedTime - lastStateSwitch > shakingTime)
                {
                    spawnSonsLeft = sonsPerSpawn;
                    // Resetting to 0 lets the first spawn happen on the first SPAWNING frame, as
                    // long as the elapsed game time already exceeds the cooldown.
                    lastSonSpawned = 0;
                    goToState(BossState.SPAWNING);
                }
                break;
            case BossState.SPAWNING:
                // Once the count reaches zero, each walk direction is chosen with chance one half.
                if (spawnSonsLeft <= 0)
                {
                    if (Random.value < 0.5)
                    {
                        goToState(BossState.WALKING_RIGHT);
                    }
                    else
                    {
                        goToState(BossState.WALKING_LEFT);
                    }
                }
                if (Time.fixedTime - lastSonSpawned > spawnCooldownTime)
                {
                    spawn();
                    lastSonSpawned = Time.fixedTime;
                    spawnSonsLeft--;
                }
                break;

        }

    }

    private void goToState(BossState newState)
    {
        print("Going to state: " + newState);
        state = newState;
        lastStateSwitch = Time.fixedTime;
    }

    public void spawn()
    {
        // The prefab is created at the boss position and then moved to the Sphincter child.
        GameObject son = Instantiate(SONS_OF_THE_APOCALYPSE, this.transform.position, Quaternion.identity) as GameObject;
        son.transform.position = sphincter.transform.position;
        print("Spawning!");
    }

}
