/*
 * Puts this object's mesh on the parallax background sorting layer at start.
 */
using UnityEngine;

public class Background : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        GetComponent<MeshRenderer>().sortingLayerName = "Parallax Background";

    }


    void Update()
    {

    }
}
