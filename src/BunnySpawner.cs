/*
 * Creates baseObj at a fixed world position, either once on request or repeatedly. While
 * repeatedly is true, Update spawns each time nextSpawn passes and schedules the next spawn
 * baseTime plus a random share of randomExtraTime later; for example, 2 and 3 give gaps of 2 to 5
 * seconds. startSpawning turns repetition on and restarts that schedule from now.
 */
using UnityEngine;

public class BunnySpawner : MonoBehaviour {
    public bool repeatedly;
    public float baseTime;
    public float randomExtraTime;
    private float lastSpawn, nextSpawn;

    public GameObject baseObj;
    public Vector2 position;
	// Use this for initialization
	void Start () {
        lastSpawn = Time.fixedTime;
        nextSpawn = lastSpawn + baseTime + Random.value * randomExtraTime;
    }

    public void spawnOnce()
    {
        GameObject inst = Instantiate(baseObj);
        inst.transform.position = position;
    }

    public void startSpawning()
    {
        repeatedly = true;
        lastSpawn = Time.fixedTime;
        nextSpawn = lastSpawn + baseTime + Random.value * randomExtraTime;
        Debug.Log("Starting spawning!");
    }
	
	// Update is called once per frame
	void Update () {
	    if(repeatedly && Time.fixedTime >= nextSpawn){
            lastSpawn = Time.fixedTime;
            nextSpawn = lastSpawn + baseTime + Random.value * randomExtraTime;
            spawnOnce();
        }
	}
}
