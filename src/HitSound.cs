using UnityEngine;

public class HitSound : MonoBehaviour {
    public AudioSource Sound;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnCollisionEnter2D(Collision2D coll)
    {
        // Louder with impact speed: 10 units per second gives 0.5, and 20 gives 0.75.
        float volume = 1 - Mathf.Pow(0.5f, coll.relativeVelocity.magnitude/10);   
        Sound.volume = volume;
        Sound.Play();
    }
}
