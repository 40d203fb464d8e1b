using UnityEngine;

public class DeathZone : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Anything with a HealthScript that enters dies at once, whatever its health.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        HealthScript scr = other.gameObject.GetComponent<HealthScript>();

        if (scr != null)
        {
            scr.die();
        }

    }
}
