/*
 * Pushes the attached 2D rigidbody along Path for the first half of each cycle and back for the
 * second half, with the timer wrapping so the motion repeats.
 */
using UnityEngine;

public class PistonScript : MonoBehaviour {

    public Vector3 Path;
    private float timer;
    public float CycleTime = 1f;
    

    // Use this for initialization
    void Start () {
    }

    // Update is called once per frame
    void Update () {
	    
        if(timer > CycleTime) {
            timer = 0;
        }

        float progress = timer/CycleTime;

	    
        Vector3 velocity;

        if (progress < .5f) {
            velocity = Path/CycleTime;
        } else {
            velocity = -Path/CycleTime;
        }

        // Doubling makes each half-cycle cover exactly Path; for example, Path 4 with CycleTime 2
        // gives speed 4 for 1 second.
        GetComponent<Rigidbody2D>().velocity = velocity * 2f;
        timer += Time.deltaTime;

    }
}
