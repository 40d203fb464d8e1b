/// <summary>
/// Told by DialogController which answer was clicked: 0 for A, 1 for B, 2 for C.
/// </summary>
public interface ITalkable
{
    void response(int answer);
}
