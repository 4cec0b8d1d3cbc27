using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The local player's status effects from `Effect` [wid, key, count]: one PlayerEffect icon per
/// key, faded in when it comes, its count kept up to date, faded out at a count of 0.
/// </summary>
public class PlayerEffectsBar : MonoBehaviour
{
    public PlayerEffect effectPrefab;

    private Dictionary<string, PlayerEffect> m_effects = new Dictionary<string, PlayerEffect>();

    private void OnEnable()
    {
        ComEventSystem.OnComEffects += OnEffect;
    }

    private void OnDisable()
    {
        ComEventSystem.OnComEffects -= OnEffect;
    }

    private void OnEffect(ComEffectDTO comEffect)
    {
        EffectDTO effect = comEffect.effect;
        if (!GameData.isMe(effect.worldID)) return;

        PlayerEffect icon;
        if (m_effects.TryGetValue(effect.key, out icon))
        {
            if (effect.count > 0)
            {
                icon.count = effect.count;
                return;
            }
            m_effects.Remove(effect.key);
            icon.AnimateOutAndDestroy();
        }
        else if (effect.count > 0)
        {
            icon = Instantiate(effectPrefab, transform);
            icon.Initialize(new EffectDTO { worldID = effect.worldID, key = effect.key, count = effect.count });
            icon.AnimateIn();
            m_effects[effect.key] = icon;
        }
    }
}
