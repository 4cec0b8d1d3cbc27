using System;
using Talteno.Pooling;
using UnityEngine;

/// <summary>
/// A character of the match world, known by its world id. Its model is a placeholder child named
/// after the avatar id; its position follows the server's `Move` rows through a tween strategy.
/// </summary>
public class CharacterNetworkObject : MonoBehaviour, INetworkCharacterObject
{
    private static readonly Color MeColor = new Color(0.2f, 0.8f, 0.2f);
    private static readonly Color FriendColor = new Color(0.2f, 0.4f, 1f);
    private static readonly Color EnemyColor = new Color(0.9f, 0.2f, 0.2f);

    public Renderer[] renderers = new Renderer[0];
    public bool ModelLoaded;
    public Action OnModelLoaded;
    public CharacterFighter chFighter;

    private WorldCharacterObjectInfoDTO _worldObjectInfo;
    private GameObject m_model;
    private INetworkMovementStrategy m_movement;
    private bool m_positioned;
    private int m_health;

    /// <summary>
    /// A remote character: model, name bar with the player's name, position and health.
    /// </summary>
    public virtual WorldCharacterObjectInfoDTO worldObjectInfo
    {
        get { return _worldObjectInfo; }
        set
        {
            _worldObjectInfo = value.Clone();
            SetModel(_worldObjectInfo.avatarID);
            objectName = _worldObjectInfo.worldID.ToString();
            UpdatePosition(_worldObjectInfo.position);
            infoBar.Name = _worldObjectInfo.userName;
            SetInfoBarColorFromTeam();
            health = _worldObjectInfo.healthPercent;
            AttachInfoBarToWoldCanvas();
        }
    }

    public string objectName
    {
        set { gameObject.name = value; }
    }

    /// <summary>
    /// Health percent, shown on the name bar.
    /// </summary>
    public int health
    {
        get { return m_health; }
        set
        {
            m_health = value;
            infoBar.health = value;
        }
    }

    /// <summary>
    /// The last change of health the server reported (negative for damage).
    /// </summary>
    public int heal { get; set; }

    public bool isMe => GameData.isMyUID(worldObjectInfo.uid);

    /// <summary>
    /// On the local player's side (and not the local player).
    /// </summary>
    public bool isFriend
    {
        get
        {
            PlayerNetworkObject player = NetworkObjectsManager.Instance.player;
            return !isMe && player != null && player.worldObjectInfo.side == worldObjectInfo.side;
        }
    }

    public bool isMeOrFriend => isMe || isFriend;

    private AnimationProxy m_animationProxy;
    protected AnimationProxy animationProxy => m_animationProxy;

    private CharacterInfoBar _infoBar;
    protected CharacterInfoBar infoBar
    {
        get
        {
            if (_infoBar == null)
            {
                _infoBar = new GameObject("InfoBar").AddComponent<CharacterInfoBar>();
                _infoBar.transform.SetParent(transform);
            }
            return _infoBar;
        }
    }

    public virtual void TriggerAnimation(float animationSpeed, short animationID)
    {
        animationProxy.RunAnimation(animationID, animationSpeed);
    }

    /// <summary>
    /// The first position is taken at once; later ones are tweened to.
    /// </summary>
    public void UpdatePosition(Vector3 position)
    {
        if (!m_positioned)
        {
            m_positioned = true;
            transform.position = position;
            return;
        }
        if (m_movement == null)
        {
            m_movement = new TweenStrategy(transform);
        }
        m_movement.Move(position);
    }

    /// <summary>
    /// A `Move` row: position, facing (degrees about y) and state (a CharacterState value), the
    /// state going to the CharacterStateManager when the character has one.
    /// </summary>
    public void UpdatePosition(PositionDTO position)
    {
        UpdatePosition(position.position);
        transform.rotation = Quaternion.Euler(0f, position.rotation, 0f);

        CharacterStateManager stateManager = GetComponentInParent<CharacterStateManager>();
        CharacterState state = (CharacterState)position.state;
        if (stateManager != null && stateManager.characterState != state)
        {
            stateManager.characterState = state;
        }
    }

    /// <summary>
    /// Plays the fighter's FX with that id (an AnimID) on this character.
    /// </summary>
    public void OnRunFX(int fxID)
    {
        FXEffect fx = chFighter.getFX((AnimID)fxID);
        PoolManager.GetPool(fx).Spawn<FXEffect>(transform.position, transform.rotation).Initialize(isMe, transform, null);
    }

    /// <summary>
    /// Puts a blank placeholder model for the avatar ("model_skin_variation") in place of the old
    /// one; the same avatar again changes nothing.
    /// </summary>
    protected void SetModel(string avatarID)
    {
        if (m_model != null)
        {
            if (m_model.name == avatarID) return;
            Destroy(m_model);
        }

        ModelLoaded = false;
        m_model = new GameObject(avatarID);
        m_model.transform.SetParent(transform);
        m_model.transform.localPosition = Vector3.zero;
        m_model.transform.localRotation = Quaternion.identity;
        GetComponent<AutoMotionAnimation>().animator = m_model.AddComponent<Animator>();
        m_animationProxy = m_model.AddComponent<AnimationProxy>();

        renderers = m_model.GetComponentsInChildren<Renderer>(true);
        chFighter = new CharacterFighter(avatarID.Split(Constants.SEPARATOR)[0]);
        ModelLoaded = true;
        OnModelLoaded?.Invoke();
    }

    public void SetInfoBarColorFromTeam()
    {
        infoBar.color = isMe ? MeColor : isFriend ? FriendColor : EnemyColor;
    }

    /// <summary>
    /// Moves the name bar onto the world canvas, from where it follows this character.
    /// </summary>
    protected void AttachInfoBarToWoldCanvas()
    {
        infoBar.transform.SetParent(WorldCanvas.Instance.transform);
        infoBar.target = transform;
    }

    private void OnDestroy()
    {
        if (_infoBar != null)
        {
            Destroy(_infoBar.gameObject);
        }
    }
}
