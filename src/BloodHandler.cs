/*
 * Gives its object a public call that destroys the object; nothing runs per frame.
 */
using UnityEngine;

public class BloodHandler : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }


    void Update()
    {
    }

    public void DESTROYME()
    {
        Destroy(gameObject);
    }

}
