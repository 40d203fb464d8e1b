/*
 * Static kill counters keep their values across scene loads. On start, they are written into two
 * Text fields with a verdict: a pet bunny only when bad kills outnumber good ones, so a tie gives
 * none.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameStats : MonoBehaviour {

	public static int goodBunniesKilled = 0;
	public static int badBunniesKilled;

    public Text goodText;
    public Text badText;
    public Text verdictText;

	// Use this for initialization
	void Start () {

        goodText.text = "" + GameStats.goodBunniesKilled;
        badText.text = "" + GameStats.badBunniesKilled;

        if (goodBunniesKilled >= badBunniesKilled)
        {
            verdictText.text = "No pet bunny for you!";
        }
        else
        {
            verdictText.text = "You get a pet bunny!";
        }
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
