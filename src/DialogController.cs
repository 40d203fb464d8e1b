/*
 * Shows a question with up to three answer buttons and, after a click, the chosen reply.
 * setAnswers(Topic) reads topic.answers as pairs: even indices are button captions and odd ones
 * are replies. It then lays out the buttons and heading and keeps the topic. onClick passes the
 * choice index to the ITalkable from setTalkable, shows the matching reply, hides the buttons and
 * heading, and destroys the dialog three seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

/**
 * Dialog Controller script
 * 
 * @requires interface ITalkable
 * @provides No exports
 */
public class DialogController : MonoBehaviour
{
    public Text headingText;
    public Text answerText;

    private Font font;

    public GameObject a;
    public GameObject b;
    public GameObject c;

    public Text captionA;
    public Text captionB;
    public Text captionC;

    public float interDistance = 0.62f;
    public float baseline = -1.4f;
    public float headingBaseline = 1.2f;

    Transform tf;

    ITalkable talkable;
    Topic currentTopic;

    // Use this for initialization
    void Start()
    {
        font = (Font)Resources.Load("azoft-sans");
        tf = GetComponent<Transform>();

        headingText.font = font;
        answerText.font = font;
        captionA.font = font;
        captionB.font = font;
        captionC.font = font;
    }

    void setY(GameObject go, float y)
    {
        var pos = go.transform.localPosition;
        pos.y = y;
        go.transform.localPosition = pos;
    }

    public void setAnswers(Topic topic)
    {
        setAnswers(topic.answers.Count);

        // Only indices 0, 2 and 4 map to a caption, so a topic holds at most three answer pairs.
        for (int i = 0; i < topic.answers.Count; i += 2)
        {
            Text target = null;
            if (i == 0) target = captionA;
            if (i == 2) target = captionB;
            if (i == 4) target = captionC;
            target.text = topic.answers[i];
        }

        headingText.text = topic.question;
        currentTopic = topic;
    }

    public void setAnswers(int n)
    {
        // n becomes the pair count. With 2 pairs, baseline -1.4 and interDistance 0.62, the
        // heading sits at -1.4 + 1.24 + 1.2 = 1.04, button a at -0.78 and b at -1.4, so the last
        // button lands on the baseline.
        n /= 2;
        var pos = headingText.transform.localPosition;
        pos.y = baseline + n * interDistance + headingBaseline;
        headingText.transform.localPosition = pos;
        // Unused buttons are deactivated, but nothing here reactivates them, so the buttons in use
        // must already be active.
        if (n > 0)
        {
            setY(a, (n - 1) * interDistance + baseline);
        }
        else
        {
            a.SetActive(false);
            b.SetActive(false);
            c.SetActive(false);
        }
        if (n > 1)
        {
            setY(b, (n - 2) * interDistance + baseline);
        }
        else {
            b.SetActive(false);
            c.SetActive(false);
        }
        if (n > 2)
        {
            setY(c, (n - 3) * interDistance + baseline);
        }
        else
        {
            c.SetActive(false);
        }
    }

    public void onClick(string which)
    {
        if (talkable != null)
        {
            if (which == "A")
            {
                talkable.response(0);
            }
            else if (which == "B")
            {
                talkable.response(1);
            }
            else if (which == "C")
            {
                talkable.response(2);
            }
        }
        if (currentTopic != null)
        {
            answerText.enabled = true;
            // Subtracting 65, the character code of 'A', maps A, B and C to 0, 1 and 2. The reply
            // is the odd entry after that caption, so B shows answers[3].
            int val = which[0] - 65;
            answerText.text = currentTopic.answers[val * 2 + 1];
        }
        a.SetActive(false);
        b.SetActive(false);
        c.SetActive(false);
        headingText.enabled = false;
        Destroy(this.gameObject, 3);
    }


    /// <summary>
    /// Places the dialog 4.7 units left of the left edge or 1.7 units left of the right edge, with
    /// y set to 0.
    /// </summary>
    public void positionDialog(float left, float right, bool positionLeft)
    {
        tf = GetComponent<Transform>();
        var toset = tf.localPosition;
        if (positionLeft)
        {
            toset.x = left - 4.7f;
        }
        else
        {
            toset.x = right - 1.7f;
        }
        toset.y = 0;
        tf.localPosition = toset;
    }

    public void setTalkable(ITalkable talkable)
    {
        this.talkable = talkable;
    }
}
