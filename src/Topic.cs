using System.Collections.Generic;

/// <summary>
/// A dialog's heading and its answers: button captions at even places, each reply at the place
/// after its caption.
/// </summary>
[System.Serializable]
public class Topic
{
    public string question;
    public List<string> answers;
}
