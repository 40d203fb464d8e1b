/*
 * Turns off vsync and requests 60 frames per second when the object wakes.
 */
using UnityEngine;

public class CapFramerate : MonoBehaviour
{

    // Use this for initialization
    void Awake()
    {
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 60;
    }
    void Start()
    {

    }


    void Update()
    {

    }
}
