using UnityEngine;
using UnityEngine.Events;

/**
 * Talker script: opens the dialog with its topic
 * 
 * @requires DialogController on the dialog prefab
 * @provides ITalkable
 */
public class TalkScript : MonoBehaviour, ITalkable
{
    public GameObject dialog;
    public Topic topic;
    public bool positionLeft;

    public UnityEvent onAnswerA;
    public UnityEvent onAnswerB;
    public UnityEvent onAnswerC;

    /// <summary>
    /// Opens the dialog at the talker, for example from a DoOnTriggerEnter callback.
    /// </summary>
    public void talk()
    {
        GameObject inst = Instantiate(dialog, transform.position, Quaternion.identity) as GameObject;
        DialogController controller = inst.GetComponent<DialogController>();
        controller.setTalkable(this);
        controller.setAnswers(topic);
        controller.positionDialog(transform.position.x, transform.position.x, positionLeft);
    }

    public void response(int answer)
    {
        UnityEvent[] events = { onAnswerA, onAnswerB, onAnswerC };
        if (events[answer] != null)
        {
            events[answer].Invoke();
        }
    }
}
