/// <summary>
/// A state of the bunny's state machine. BunnyScript.Update calls onStateLeft and onStateEnter when
/// currentState is reassigned, and UpdateState every frame.
/// </summary>
public interface IBunnyState
{
    void onStateEnter();
    void onStateLeft();
    void UpdateState();
}
