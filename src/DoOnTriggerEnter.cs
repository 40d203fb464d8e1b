/*
 * Invokes the inspector-assigned UnityEvent whenever any 2D collider enters this trigger.
 */
using UnityEngine;
using UnityEngine.Events;

public class DoOnTriggerEnter : MonoBehaviour {

    public UnityEvent callbacks;

    public void OnTriggerEnter2D(Collider2D other)
    {
        print("Trigger enter!");
        callbacks.Invoke();
    }
}
