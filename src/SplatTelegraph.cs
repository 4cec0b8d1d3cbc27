/*
 * Base for ground-projected skill area indicators built from child Projectors. Subclasses define
 * the scaling mode, the direction, the init data, and how colliders in range are found and
 * ordered. The base keeps progress, range and width, and resizes the child projectors through
 * ProjectorScaler whenever one of them is set. Start gives each configured projector its own copy
 * of its paired material. The SetShader helpers push values to each projector material that
 * exposes the named property.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Werewolf.StatusIndicators;
using Werewolf.StatusIndicators.Services;

/// <summary>
/// A shader property name paired with a boxed value; SetShaderValue applies only float and Color
/// values and skips any other type.
/// </summary>
public struct ShaderPropValue
{
    public string property;
    public System.Object value;

    public ShaderPropValue(string property, System.Object value)
    {
        this.property = property;
        this.value = value;
    }
}

/// <summary>
/// Pairs a projector with the material cloned onto it at Start; a null material leaves that
/// projector's material as it is.
/// </summary>
[Serializable]
class ProjectorMaterialPair
{
    [SerializeField] public Projector projector;
    [SerializeField] public Material material;
}

public abstract class SplatTelegraph : MonoBehaviour, IComparer<Collider>
{
    [SerializeField] private ProjectorMaterialPair[] projetorMaterialsPairs;

    protected bool _UseSkillCancelButton;
    protected Vector3 m_cachedInRangeObjectPosition = Vector3.zero;
    protected Vector3 m_cahcedLocalPosition = Vector3.zero;
    public float verticalAcceptableDifference = 2;
    private Material m_processedMaterial;


    private Projector[] _projectors;
    protected int foundLength;
    /// <summary>
    /// A bitwise OR of layer masks, giving one mask that covers ground, players and both NPC layers
    /// in a single physics query.
    /// </summary>
    protected const int groundAndUnits = UnityConstants.Layers.GroundMask | UnityConstants.Layers.PlayerMask | UnityConstants.Layers.NPCMask | UnityConstants.Layers.NPCFriendMask;

    protected int nextInRange;

    [SerializeField, Range(0f, 1f)] protected float m_progress;

    [SerializeField] protected float m_range = 7;
    [SerializeField] protected float m_width;
    protected Collider[] m_tmpResults;
    /// <summary>
    /// Subclasses choose how range and width map onto projector size when OnValueChanged resizes
    /// them.
    /// </summary>
    public abstract ScalingType scaling { get; }
    public abstract SkillInitDTO initData { set; }

    public abstract Vector2 direction { get; set; }

    protected Projector[] projectors
    {
        get
        {
            if (_projectors == null)
            {
                _projectors = GetComponentsInChildren<Projector>();
            }

            for (int i = 0; i < _projectors.Length; i++)
            {
                if (_projectors[i].material != null)
                {
                    _projectors[i].material = new Material(_projectors[i].material);
                }
            }

            return _projectors;
        }
    }


    public virtual bool UseSkillCancelButton
    {
        get => _UseSkillCancelButton;
        set => _UseSkillCancelButton = value;
    }

    public virtual bool active
    {
        get => gameObject.activeSelf;
        set => gameObject.SetActive(value);
    }


    public virtual float progress
    {
        get => m_progress;
        set
        {
            m_progress = value;
            OnValueChanged();
        }
    }

    public virtual float range
    {
        get => m_range;
        set
        {
            m_range = value;
            OnValueChanged();
        }
    }

    public virtual float width
    {
        get => m_width;
        set
        {
            m_width = value;
            OnValueChanged();
        }
    }

    /// <summary>
    /// Returns how many entries were written into results; TelegraphManager reads only that many
    /// from its reused buffer.
    /// </summary>
    public abstract int FindInRange(Collider[] results);

    /// <summary>
    /// TelegraphManager uses this as the IComparer when it sorts its selected colliders.
    /// </summary>
    public abstract int Compare(Collider a, Collider b);

    public virtual void OnValueChanged() =>
        ProjectorScaler.Resize(projectors, scaling, m_range, m_width);

    public void Start()
    {
        for (int i = 0; i < projetorMaterialsPairs.Length; i++)
        {
            if (projetorMaterialsPairs[i].material != null)
            {
                projetorMaterialsPairs[i].projector.material = new Material(projetorMaterialsPairs[i].material);
            }
        }
    }

    [ContextMenu("UpdateProjectorMaterialPairs")]
    protected void UpdateProjectorMaterialPairs()
    {
        if (projetorMaterialsPairs.Length == 0)
        {
            var p = GetComponentsInChildren<Projector>();
            projetorMaterialsPairs = new ProjectorMaterialPair[p.Length];
            for (int i = 0; i < p.Length; i++)
            {
                projetorMaterialsPairs[i] = new ProjectorMaterialPair();
                projetorMaterialsPairs[i].projector = p[i];
            }
        }
    }

    /// <summary>
    /// Writes to the material each projector currently holds, skipping projectors with no material
    /// or whose shader lacks the property.
    /// </summary>
    protected void SetShaderFloat(string property, float value)
    {
        for (int i = 0; i < projectors.Length; i++)
        {
            m_processedMaterial = projectors[i].material;
            if (m_processedMaterial != null)
            {
                if (m_processedMaterial.HasProperty(property))
                {
                    m_processedMaterial.SetFloat(property, value);
                }
            }
        }
    }

    protected void SetShaderValue(params ShaderPropValue[] paramShaderPropValue)
    {
        for (int i = 0; i < projectors.Length; i++)
        {
            m_processedMaterial = projectors[i].material;
            for (int j = 0; j < paramShaderPropValue.Length; j++)
            {
                ShaderPropValue value = paramShaderPropValue[j];
                // GetType runs on the boxed value, so the value must not be null. An int such as 1
                // is neither float nor Color and is ignored, so it must be passed as 1f.
                Type type = value.value.GetType();
                if (m_processedMaterial != null)
                {
                    if (m_processedMaterial.HasProperty(value.property))
                    {
                        if (type == typeof(float))
                        {
                            m_processedMaterial.SetFloat(value.property, (float) value.value);
                        }

                        else if (type == typeof(Color))
                        {
                            m_processedMaterial.SetColor(value.property, (Color) value.value);
                        }
                    }
                }
            }
        }
    }
}
