/*
 * Abstract base for skill indicators that drive one serialized Projector. Subclasses supply the
 * init data, the direction, the range query and the collider ordering, while setting range here
 * also sets the projector's orthographic size.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Collections.Generic;

public abstract class Telegraph : MonoBehaviour, IComparer<Collider>
{
    [SerializeField] protected Projector m_projector;

    protected Vector3 m_projectorPosition;

    protected float m_range;

    protected Vector3 m_cachedInRangeObjectPosition = Vector3.zero;

    protected Vector3 m_cahcedLocalPosition = Vector3.zero;

    public float verticalAcceptableDifference = 2;


    private Projector[] _projectors;
    protected int foundLength;

    private Projector[] projectors
    {
        get
        {
            if (_projectors == null)
            {
                _projectors = GetComponentsInChildren<Projector>();
            }

            return _projectors;
        }
    }

    protected int nextInRange;

    protected Collider[] m_tmpResults;
    public abstract SkillInitDTO initData { set; }

    public abstract Vector2 direction { get; set; }

    /// <summary>
    /// The setter is protected, so only subclasses change range; with no projector assigned, the
    /// value is only stored.
    /// </summary>
    public virtual float range
    {
        get { return m_range; }
        protected set
        {
            m_range = value;
            if (m_projector != null)
            {
                m_projector.orthographicSize = range;
            }
        }
    }

    public abstract int FindInRange(Collider[] results);

    public abstract int Compare(Collider a, Collider b);

    /// <summary>
    /// Visibility follows the GameObject's own active flag, so a telegraph under an inactive parent
    /// can still report true.
    /// </summary>
    public virtual bool active
    {
        get { return this.gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }
}
