/*
 * Builds a talker at x 10 whose dialog prefab carries a DialogController wired to a heading, an
 * answer and three button children, then checks layout and clicks. Talk sets a topic whose answers
 * list alternates caption and reply, calls talk, runs one frame and returns the controller of the
 * shown dialog.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The dialog: a talker and the dialog prefab, built as a scene's would be.
/// </summary>
public class DialogTests : SceneTest
{
    private readonly TalkScript talker;

    public DialogTests()
    {
        talker = Level.At("Talker", 10, 0).AddComponent<TalkScript>();
        talker.dialog = Level.Prefab("Dialog");
        DialogController controller = talker.dialog.AddComponent<DialogController>();
        controller.headingText = Child(talker.dialog, "Heading").AddComponent<Text>();
        controller.answerText = Child(talker.dialog, "Answer").AddComponent<Text>();
        controller.a = Child(talker.dialog, "A");
        controller.b = Child(talker.dialog, "B");
        controller.c = Child(talker.dialog, "C");
        controller.captionA = Child(controller.a, "Caption").AddComponent<Text>();
        controller.captionB = Child(controller.b, "Caption").AddComponent<Text>();
        controller.captionC = Child(controller.c, "Caption").AddComponent<Text>();
    }

    private static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    private DialogController Talk(params string[] answers)
    {
        talker.topic = new Topic { question = "Carrot?", answers = new List<string>(answers) };
        talker.talk();
        Play(Frame);
        return GameObject.Find("Dialog").GetComponent<DialogController>();
    }

    [Fact]
    public void TwoAnswersAreLaidOutAndAClickIsHeardAndAnswered()
    {
        int heard = -1;
        talker.onAnswerB = new UnityEvent();
        talker.onAnswerB.AddListener(() => heard = 1);
        DialogController dialog = Talk("Yes", "Here you are.", "No", "Suit yourself.");

        // The dialog is placed 1.7 to the left of its talker.
        Assert.Equal(10 - 1.7f, dialog.transform.position.x, 4);
        Assert.Equal("Carrot?", dialog.headingText.text);
        Assert.Equal("Yes", dialog.captionA.text);
        Assert.Equal("No", dialog.captionB.text);
        // Rows stand 0.62 apart up from the baseline -1.4, and the heading sits 1.2 above the top
        // row: with two answers B is at -1.4, A at -0.78, and the heading at -1.4 + 2 * 0.62 + 1.2
        // = 1.04.
        Assert.Equal(1.04f, dialog.headingText.transform.localPosition.y, 4);
        Assert.Equal(-0.78f, dialog.a.transform.localPosition.y, 4);
        Assert.Equal(-1.4f, dialog.b.transform.localPosition.y, 4);
        Assert.False(dialog.c.activeSelf);
        Assert.NotNull(dialog.captionA.font);

        // Clicking B fires onAnswerB, shows B's reply and hides the buttons and heading; the
        // dialog goes between 2.9 and 3.1 s later.
        dialog.onClick("B");
        Assert.Equal(1, heard);
        Assert.Equal("Suit yourself.", dialog.answerText.text);
        Assert.False(dialog.a.activeSelf || dialog.b.activeSelf || dialog.headingText.enabled);
        Play(2.9f);
        Assert.True(dialog);
        Play(0.2f);
        Assert.False(dialog);
    }

    [Fact]
    public void ThreeAnswersAreLaidOutFromTheBaseline()
    {
        DialogController dialog = Talk("A", "a", "B", "b", "C", "c");
        // With three answers the same rule puts the heading at 1.66, A at -1.4 + 2 * 0.62 = -0.16
        // and C on the baseline.
        Assert.Equal(-1.4f + 3 * 0.62f + 1.2f, dialog.headingText.transform.localPosition.y, 4);
        Assert.Equal(-0.16f, dialog.a.transform.localPosition.y, 4);
        Assert.Equal(-1.4f, dialog.c.transform.localPosition.y, 4);
        Assert.Equal("C", dialog.captionC.text);

        dialog.onClick("C");
        Assert.Equal("c", dialog.answerText.text);
    }
}
