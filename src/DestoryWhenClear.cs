using UnityEngine;

public class DestoryWhenClear : MonoBehaviour {

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        // Removed on the first frame with no Evil-tagged object in the scene.
        if(GameObject.FindGameObjectsWithTag("Evil").Length == 0)
        {
            Destroy(gameObject);
        }
	}
}
