/// <summary>
/// A fighter's FX for entering and leaving states (CharacterStateManager spawns them).
/// </summary>
public class FighterStateFX
{
    public ParticleFX InvisibleEnter;
    public ParticleFX InvisibleExit;
}
