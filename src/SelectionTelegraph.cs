/*
 * Draws a pooled selection marker on a target: a range projector that fills while selection
 * progresses, and a spinning above-head icon shown once it completes. Setting targetTransfrom
 * parents the marker at the target's origin. Setting progress switches between the two visuals,
 * and a progress of 0 detaches the marker and returns it to its pool. Every progress or range
 * change re-tints and resizes the projector through OnValueChanged, and SetSelectionCharacter
 * picks per-character textures.
 */
using System;
using Talteno;
using Talteno.Pooling;
using UnityEngine;
using Werewolf.StatusIndicators;
using Werewolf.StatusIndicators.Services;

[RequireComponent(typeof(PoolMember))]
public class SelectionTelegraph : MonoBehaviour
{
    private PoolMember _poolMember;

    protected PoolMember poolMember
    {
        get
        {
            if (_poolMember == null)
            {
                _poolMember = GetComponent<PoolMember>();
            }
            return _poolMember;
        }
    }

    [SerializeField] Texture2D defaultSelectionTexture;
    [SerializeField] Texture2D defaultAboveHeadTexture;
    [SerializeField] SelectionTexturesData[] selectionTextures;

    [Space, SerializeField]
    private MeshRenderer aboveHeadRenderer;

    [SerializeField]
    private Projector rangeChangeProjectors;

    [Space, SerializeField] private float spriteAboveHeadRotationSpeed;

    [Space][SerializeField] Gradient gradient;

    private int _Fill = Shader.PropertyToID("_Fill");
    private int _MainTex = Shader.PropertyToID("_MainTex");
    private int _FillColor = Shader.PropertyToID("_FillColor");

    [SerializeField] protected float m_range = 7;
    [SerializeField, Range(0, 3f)] int _snapProgress;
    private Transform _targetTransfrom;

    public static Vector3 ZERO_POS = Vector3.zero;

    public Transform targetTransfrom
    {
        get => _targetTransfrom;
        set
        {
            // Skipping an unchanged target avoids re-parenting the marker and snapping it back to
            // the origin each time the same target is assigned.
            if (_targetTransfrom == value)
            {
                return;
            }

            _targetTransfrom = value;
            transform.SetParent(_targetTransfrom);
            transform.localPosition = ZERO_POS;
        }
    }

    [Range(0f, 1f)] protected float m_progress;

    public float progress
    {
        get { return m_progress; }

        set
        {
            m_progress = value;


            // The comparisons are exact: only precisely 0 or 1 reach the first two branches, so
            // 0.999 still shows the projector rather than the above-head icon.
            if (m_progress == 0)
            {
                _targetTransfrom = null;
                transform.SetParent(null);
                poolMember.ReturnToPool();
            }
            else if (m_progress == 1)
            {
                rangeChangeProjectors?.gameObject.SetActive(false);
                aboveHeadRenderer?.gameObject.SetActive(true);
            }
            else
            {
                rangeChangeProjectors?.gameObject.SetActive(true);
                aboveHeadRenderer?.gameObject.SetActive(false);
            }

            OnValueChanged();
        }
    }

    public float range
    {
        get { return m_range; }
        set
        {
            m_range = value;
            OnValueChanged();
        }
    }

    public void OnValueChanged()
    {
        // The gradient is sampled at the current progress, so 0.5 gives its midpoint colour, which
        // becomes the projector's fill colour alongside the fill amount.
        Color c = gradient.Evaluate(progress);

        ProjectorScaler.Resize(rangeChangeProjectors, ScalingType.LengthAndHeight, m_range, 1);
        rangeChangeProjectors?.material.SetFloat(_Fill, progress);
        rangeChangeProjectors?.material.SetColor(_FillColor, c);
    }

    public void SetSelectionCharacter(string modelName)
    {
        // This is a linear search by exact string match on characterID. The first matching entry
        // wins, and any name without an entry falls back to the default textures.
        for (int i = 0; i < selectionTextures.Length; i++)
        {
            if (selectionTextures[i].characterID == modelName)
            {
                SetTextures(selectionTextures[i].selectionTexture, selectionTextures[i].aboveHeadTexture);
                return;
            }
        }

        SetTextures(defaultSelectionTexture, defaultAboveHeadTexture);
    }

    /// <summary>
    /// Runs in the editor when serialized values change, so the inspector preview follows progress
    /// and shows the default textures.
    /// </summary>
    private void OnValidate()
    {
        OnValueChanged();
        SetTextures(defaultSelectionTexture, defaultAboveHeadTexture);

        if (m_progress==1)
        {
            rangeChangeProjectors?.gameObject.SetActive(false);    
        }
        else
        {
            rangeChangeProjectors?.gameObject.SetActive(true);
        }
    }

    private void Start()
    {
        // Replaces the shared material with a per-instance copy, so the fill and colour writes in
        // OnValueChanged affect only this marker.
        var m=new Material(rangeChangeProjectors.material);
        rangeChangeProjectors.material = m;
    }

    private void Update()
    {
        if (aboveHeadRenderer != null)
        {
            // Facing the camera first and then spinning about the local forward axis keeps the
            // icon billboarded. Mathf.Repeat wraps the angle into 0 to 360, so time 10 at speed 50
            // gives 500, which wraps to 140.
            aboveHeadRenderer.transform.forward = Camera.main.transform.forward;
            aboveHeadRenderer.transform.rotation *=
                Quaternion.AngleAxis(Mathf.Repeat(Time.time * spriteAboveHeadRotationSpeed, 360f), Vector3.forward);
        }
    }

    private void SetTextures(Texture2D tex, Texture2D textureAboveHead)
    {
        // A null texture leaves the current one in place rather than clearing it.
        if (tex != null)
        {
            rangeChangeProjectors.material.SetTexture(_MainTex, tex);
        }

        if (aboveHeadRenderer != null && textureAboveHead != null)
        {
            // The renderer's own material copy, so other markers keep their icons.
            aboveHeadRenderer.material.mainTexture = textureAboveHead;
        }
    }
}

/// <summary>
/// One per-character texture override, matched against the model name passed to
/// SetSelectionCharacter.
/// </summary>
[Serializable]
public class SelectionTexturesData
{
    public string characterID;
    public Texture2D selectionTexture;
    public Texture2D aboveHeadTexture;
}
