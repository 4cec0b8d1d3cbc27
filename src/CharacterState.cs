/// <summary>
/// States of CharacterStateManager's machine; Normal is the start state and has no handlers.
/// </summary>
public enum CharacterState
{
    None,
    Normal,
    Dead,
    Invisible,
    Rage,
    Stunned
}
