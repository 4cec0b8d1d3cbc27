/*
 * Drives a character's on-screen look (dissolve, shadow, rim and outline material values, renderer
 * visibility and attached effects) from a MonsterLove state machine whose Enter and Exit methods
 * are bound by name to CharacterState values. Callers write characterState, and the change reaches
 * the machine only once the network object reports its model loaded. The Dead, None and Invisible
 * handlers each first stop all running coroutines. They then walk every material of the network
 * object's renderers, either setting shader values at once or starting timed fade coroutines.
 * ShaderID supplies the cached property IDs used for these lookups.
 */
using System.Collections;
using System.Collections.Generic;
using MonsterLove.StateMachine;
using UnityEngine;

/// <summary>
/// Property IDs are resolved once from their names via Shader.PropertyToID, so the per-frame
/// material reads and writes below pass ints instead of strings.
/// </summary>
public static class ShaderID
{
    public static int _RimColor = Shader.PropertyToID("_RimColor");
    public static int _DissolveAmount = Shader.PropertyToID("_DissolveAmount");
    public static int _HitEffect = Shader.PropertyToID("_HitEffect");
    public static int _OutlineColor = Shader.PropertyToID("_OutlineColor");
    public static int _ShadowColor = Shader.PropertyToID("_ShadowColor");
    public static int _PowerUpColor = Shader.PropertyToID("_PowerUpColor");
    public static int _DissolveColor = Shader.PropertyToID("_DissolveColor");
    public static int _SpawnColor = Shader.PropertyToID("_SpawnColor");

}

public class CharacterStateManager : MonoBehaviour
{
    /// <summary>
    /// Scratch point 1.2 units above the character and 2 units toward the main camera, recomputed
    /// before each use; the Invisible handlers spawn their effects there.
    /// </summary>
    Vector3 cached_position;
    Coroutine coroutine;
    CharacterNetworkObject _networkObject;
    /// <summary>
    /// Found among this object's children on first use and cached; the state handlers get the
    /// renderers, model-loaded flag, fighter and friend check from it.
    /// </summary>
    public CharacterNetworkObject networkObject
    {
        get
        {
            if (_networkObject == null)
            {
                _networkObject = GetComponentInChildren<CharacterNetworkObject>();
            }
            return _networkObject;
        }
    }
    AutoMotionAnimation _autoMotionAnimation;
    public AutoMotionAnimation autoMotionAnimation
    {
        get
        {
            if (_autoMotionAnimation == null)
            {
                _autoMotionAnimation = GetComponentInChildren<AutoMotionAnimation>();
            }
            return _autoMotionAnimation;
        }
    }
    /// <summary>
    /// Reading gives the machine's current state. A write made while the model is not loaded is
    /// dropped silently and is not replayed later.
    /// </summary>
    public CharacterState characterState
    {
        get => fsm.State;
        set
        {
            if (networkObject.ModelLoaded)
            {
                fsm.ChangeState(value);
            }
        }
    }

    StateMachine<CharacterState> fsm;
    /// <summary>
    /// Initialize binds methods named State_Enter and State_Exit on this component to the matching
    /// CharacterState values and starts in Normal, which has no handlers here.
    /// </summary>
    void Awake()
    {
        fsm = StateMachine<CharacterState>.Initialize(this, CharacterState.Normal);
    }

    ParticleFX _rageEffect;
    /// <summary>
    /// Created on first access by instantiating the fighter's Skill3 effect at the character's
    /// position, then kept, so each Rage_Enter restarts the same instance that Rage_Exit stopped.
    /// </summary>
    ParticleFX rageEffect
    {
        get
        {
            if (_rageEffect == null)
            {
                var pFX = networkObject.chFighter.getFX(AnimID.Skill3) as ParticleFX;
                _rageEffect = Instantiate(pFX, transform.position, pFX.transform.rotation);
            }
            return _rageEffect;
        }
    }

    /// <summary>
    /// Death fade: after a 3 second pause, dissolve goes from 0 to 1 and shadow alpha from 0.6 to
    /// 0, each over 1 second. Renderers with neither property have nothing to fade, so they are
    /// hidden at once.
    /// </summary>
    void Dead_Enter()
    {
        StopAllCoroutines();
        for (int i = 0; i < networkObject.renderers.Length; i++)
        {
            var renderer = networkObject.renderers[i];
            bool hasChanged = false;
            for (int j = 0; j < renderer.materials.Length; j++)
            {
                var mat = networkObject.renderers[i].materials[j];
                if (mat.HasProperty(ShaderID._DissolveAmount))
                {
                    StartCoroutine(Animate_Mat_Float(mat, ShaderID._DissolveAmount, 3, 1, 0, 1));
                    hasChanged = true;
                }
                if (mat.HasProperty(ShaderID._ShadowColor))
                {
                    float normalAlpha = 0.6f;
                    float deadAlpha = 0f;
                    StartCoroutine(Animate_Mat_Alpha(mat, ShaderID._ShadowColor, 3, 1, normalAlpha, deadAlpha));
                    hasChanged = true;
                }
            }
            if (!hasChanged)
            {
                renderer.enabled = false;
            }
        }
    }
    /// <summary>
    /// Sets the fully dissolved value that the death fade ends on, then fades spawn color alpha
    /// from 0 to 1 over 1 second. Renderers without a dissolve property are hidden.
    /// </summary>
    void None_Enter()
    {
        StopAllCoroutines();
        for (int i = 0; i < networkObject.renderers.Length; i++)
        {
            var renderer = networkObject.renderers[i];
            bool hasChanged = false;
            for (int j = 0; j < renderer.materials.Length; j++)
            {
                var mat = networkObject.renderers[i].materials[j];
                if (mat.HasProperty(ShaderID._DissolveAmount))
                {
                    mat.SetFloat(ShaderID._DissolveAmount, 1);
                    StartCoroutine(Animate_Mat_Alpha(mat, ShaderID._SpawnColor, 0, 1, 0, 1));
                    hasChanged = true;
                }
            }
            if (!hasChanged)
            {
                renderer.enabled = false;
            }
        }
    }

    /// <summary>
    /// Writes Lerp(start, stop, t) each frame after an optional whole-second delay. t grows by
    /// deltaTime / time, so it reaches 1 after time seconds. Lerp clamps t, so the loop keeps
    /// writing stop until t itself reaches time. With time = 1 the two coincide: at 60 fps t rises
    /// about 0.0167 per frame, and the final write, made with t &gt;= 1, is exactly stop.
    /// </summary>
    IEnumerator Animate_Mat_Float(Material mat, int shaderID, int delay = 0, float time = 1f, float start = 0, float stop = 1)
    {
        if (delay > 0)
        {
            yield return new WaitForSeconds(delay);
        }
        float t = 0f;
        while (t < time)
        {
            t += Time.deltaTime / time;
            mat.SetFloat(shaderID, Mathf.Lerp(start, stop, t));
            yield return null;
        }
    }
    IEnumerator Animate_Mat_Alpha(Material mat, int shaderID, int delay = 0, float time = 1f, float start = 0, float stop = 1)
    {
        if (delay > 0)
        {
            yield return new WaitForSeconds(delay);
        }
        // If the model is not loaded yet, this only waits one frame and then animates anyway.
        if (!networkObject.ModelLoaded)
        {
            yield return null;
        }
        float t = 0f;
        // The color is read once, so only alpha changes and RGB keeps its starting value
        // throughout.
        Color col = mat.GetColor(shaderID);
        while (t < time)
        {
            t += Time.deltaTime / time;
            col.a = Mathf.Lerp(start, stop, t);
            mat.SetColor(shaderID, col);
            yield return null;
        }
    }

    /// <summary>
    /// Revival: re-shows renderers hidden on death and reverses the fades without delay, with
    /// dissolve going from 1 to 0 and shadow alpha from 0 to 0.6 over 1 second. Rim alpha is
    /// cleared at once.
    /// </summary>
    void Dead_Exit()
    {
        StopAllCoroutines();
        for (int i = 0; i < networkObject.renderers.Length; i++)
        {
            var renderer = networkObject.renderers[i];
            if (!renderer.enabled) renderer.enabled = true;
            for (int j = 0; j < renderer.materials.Length; j++)
            {
                var mat = networkObject.renderers[i].materials[j];
                if (mat.HasProperty(ShaderID._DissolveAmount))
                {
                    StartCoroutine(Animate_Mat_Float(mat, ShaderID._DissolveAmount, 0, 1, 1, 0));
                }
                if (mat.HasProperty(ShaderID._RimColor))
                {
                    var col = mat.GetColor(ShaderID._RimColor);
                    col.a = 0f;
                    mat.SetColor(ShaderID._RimColor, col);
                }
                if (mat.HasProperty(ShaderID._ShadowColor))
                {
                    float start = 0;
                    float end = 0.6f;
                    StartCoroutine(Animate_Mat_Alpha(mat, ShaderID._ShadowColor, 0, 1, start, end));
                }
            }
        }
    }
    /// <summary>
    /// Spawn-in: re-shows hidden renderers, then takes dissolve and spawn color alpha from 1 to 0
    /// over 2.75 seconds, while shadow alpha rises from 0 to 0.6 over 1 second.
    /// </summary>
    void None_Exit()
    {
        StopAllCoroutines();
        for (int i = 0; i < networkObject.renderers.Length; i++)
        {
            var renderer = networkObject.renderers[i];
            if (!renderer.enabled) renderer.enabled = true;
            for (int j = 0; j < renderer.materials.Length; j++)
            {
                var mat = networkObject.renderers[i].materials[j];
                if (mat.HasProperty(ShaderID._DissolveAmount))
                {
                    StartCoroutine(Animate_Mat_Float(mat, ShaderID._DissolveAmount, 0, 2.75f, 1, 0));
                    StartCoroutine(Animate_Mat_Alpha(mat, ShaderID._SpawnColor, 0, 2.75f, 1, 0));
                }
                if (mat.HasProperty(ShaderID._ShadowColor))
                {
                    float start = 0;
                    float end = 0.6f;
                    StartCoroutine(Animate_Mat_Alpha(mat, ShaderID._ShadowColor, 0, 1, start, end));
                }
            }
        }
    }

    /// <summary>
    /// Spawns the enter effect at cached_position. It then leaves own and friendly characters
    /// faintly visible and blanks the rest. Rim materials get rim alpha 1 for a friend and 0
    /// otherwise, plus outline alpha 0 and dissolve 1. Other shadow materials get alpha 0.2 or 0.
    /// Because of the else-if, a material with both properties has only its rim values changed.
    /// </summary>
    void Invisible_Enter()
    {
        StopAllCoroutines();
        cached_position = transform.position;
        cached_position.y += 1.2f;
        cached_position += (Camera.main.transform.position - transform.position).normalized * 2f;
        FXManager.Spawn(networkObject.chFighter.getFSA().InvisibleEnter, cached_position, Quaternion.identity);

        for (int i = 0; i < networkObject.renderers.Length; i++)
        {
            var renderer = networkObject.renderers[i];
            renderer.enabled = true;
            bool hasChanged = false;
            for (int j = 0; j < renderer.materials.Length; j++)
            {
                var mat = networkObject.renderers[i].materials[j];
                if (mat.HasProperty(ShaderID._RimColor))
                {
                    var rimColor = mat.GetColor(ShaderID._RimColor);
                    var outlineColor = mat.GetColor(ShaderID._OutlineColor);
                    rimColor.a = networkObject.isMeOrFriend ? 1 : 0;
                    outlineColor.a = 0;
                    mat.SetColor(ShaderID._RimColor, rimColor);
                    mat.SetColor(ShaderID._OutlineColor, outlineColor);
                    mat.SetFloat(ShaderID._DissolveAmount, 1f);
                    hasChanged = true;
                }
                else if (mat.HasProperty(ShaderID._ShadowColor))
                {
                    var shadowColor = mat.GetColor(ShaderID._ShadowColor);
                    shadowColor.a = networkObject.isMeOrFriend ? 0.2f : 0;
                    mat.SetColor(ShaderID._ShadowColor, shadowColor);
                    hasChanged = true;
                }
            }
            // A renderer with neither property is hidden again, even though it was enabled just
            // above.
            if (!hasChanged)
            {
                renderer.enabled = false;
            }
        }
    }
    /// <summary>
    /// Unlike Invisible_Enter, this spawns the exit effect only when the fighter defines one. Every
    /// material then runs Animate over one second to return from the invisible look.
    /// </summary>
    void Invisible_Exit()
    {
        StopAllCoroutines();
        cached_position = transform.position;
        cached_position.y += 1.2f;
        cached_position += (Camera.main.transform.position - transform.position).normalized * 2f;
        var fsa = networkObject.chFighter.getFSA().InvisibleExit;
        if (fsa!=null)
            FXManager.Spawn(fsa, cached_position, Quaternion.identity);

        for (int i = 0; i < networkObject.renderers.Length; i++)
        {
            var renderer = networkObject.renderers[i];
            if (!renderer.enabled) renderer.enabled = true;
            for (int j = 0; j < networkObject.renderers[i].materials.Length; j++)
            {
                var mat = networkObject.renderers[i].materials[j];
                StartCoroutine(Animate(mat, 0, 1, 1));
            }
        }
    }

    /// <summary>
    /// Attaches the cached rage effect to this transform and starts it. Unlike the visual handlers,
    /// it leaves running fade coroutines alone.
    /// </summary>
    void Rage_Enter()
    {

        cached_position = transform.position;
        cached_position.y += 1.2f;
        cached_position += (Camera.main.transform.position - transform.position).normalized * 2f;
        rageEffect.transformToFollow = transform;
        rageEffect.StartParticles();
        rageEffect.gameObject.SetActive(true);
    }

    void Rage_Exit()
    {
        rageEffect.StopParticles();
    }

    /// <summary>
    /// Runs t from aValue up to dValue at 1/aTime per second, writing before each advance, so the
    /// first frame uses t = aValue and the last uses a t just under dValue. Rim materials: outline
    /// alpha is forced to 1, and rim alpha and dissolve lerp from their current values toward -0.1.
    /// Aiming below 0 lets them pass 0 before the end; from 1 at t = 0.95 the value is 1 - 1.1 *
    /// 0.95 = -0.045. Shadow-only materials lerp shadow alpha toward 0.6. Other materials end at
    /// once.
    /// </summary>
    IEnumerator Animate(Material mat, float aValue, float dValue, float aTime)
    {
        if (mat.HasProperty(ShaderID._RimColor))
        {
            Color col = mat.GetColor(ShaderID._RimColor);
            float alpha = col.a;
            col.a = 1f;
            float currentDissolve = mat.GetFloat(ShaderID._DissolveAmount);
            var ocol = mat.GetColor(ShaderID._OutlineColor);
            ocol.a = 1f;
            float t = aValue;
            while (t < dValue)
            {
                col.a = Mathf.Lerp(alpha, -0.1f, t);
                mat.SetColor(ShaderID._OutlineColor, ocol);
                mat.SetColor(ShaderID._RimColor, col);
                mat.SetFloat(ShaderID._DissolveAmount, Mathf.Lerp(currentDissolve, -0.1f, t));
                yield return null;
                t += Time.deltaTime / aTime;
            }
            
        }
        else if (mat.HasProperty(ShaderID._ShadowColor))
        {
            var ocol = mat.GetColor(ShaderID._ShadowColor);
            float alpha = ocol.a;
            float t = aValue;
            while(t < dValue)
            {
                ocol.a = Mathf.Lerp(alpha, 0.6f, t);
                mat.SetColor(ShaderID._ShadowColor, ocol);
                yield return null;
                t+= Time.deltaTime / aTime;
            }
        }
    }


    /// <summary>
    /// Only toggles the motion component's stun flag, with no material changes.
    /// </summary>
    void Stunned_Enter()
    {
        autoMotionAnimation.isStuned = true;
    }
    void Stunned_Exit()
    {
        autoMotionAnimation.isStuned = false;
    }

}
