using UnityEngine;

/// <summary>
/// A character model's FX prefabs, from Resources/FX/&lt;model&gt;/ (a missing one is a blank
/// placeholder on the engine stand-in).
/// </summary>
public class CharacterFighter
{
    public readonly string modelName;
    private readonly FighterStateFX m_stateFX;

    public CharacterFighter(string modelName)
    {
        this.modelName = modelName;
        m_stateFX = new FighterStateFX
        {
            InvisibleEnter = Resources.Load<ParticleFX>("FX/" + modelName + "/InvisibleEnter"),
            InvisibleExit = Resources.Load<ParticleFX>("FX/" + modelName + "/InvisibleExit")
        };
    }

    /// <summary>
    /// The FX that goes with an animation (also the `RunFX` message's fx id).
    /// </summary>
    public FXEffect getFX(AnimID animID)
    {
        return Resources.Load<ParticleFX>("FX/" + modelName + "/" + animID);
    }

    public FighterStateFX getFSA()
    {
        return m_stateFX;
    }
}
