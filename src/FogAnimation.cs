/*
 * Pulses the sprite's alpha between about 0.4 and 0.95 by 0.001 per frame, so the pulse speed
 * depends on frame rate.
 */
using UnityEngine;

public class FogAnimation : MonoBehaviour {

    private bool down;
	// Use this for initialization
	void Start () {
        down = true;
	}
	
	// Update is called once per frame
	void Update () {

        Color col = GetComponent<SpriteRenderer>().color;

        // Direction flips only after a bound is crossed, so alpha overshoots each limit by less
        // than 0.001.
        if (down)
        {
            col.a -= 0.001f;
            if (col.a < 0.4f)
            {
                down = false;
            }

        }
        else
        {

            col.a += 0.001f;
            if (col.a > 0.95f)
            {
                down = true;
            }
        }



        GetComponent<SpriteRenderer>().color = col;
    }
}
