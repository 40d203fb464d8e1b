using UnityEngine;
using UnityEngine.SceneManagement;

public class Goal : MonoBehaviour
{
    public string NextLevel;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Only an object with a FireScript triggers the load. NextLevel must name a scene in the
        // build.
        FireScript fs = other.gameObject.GetComponent<FireScript>();
        if (fs != null)
        {
            SceneManager.LoadScene(NextLevel);
        }
    }
}
