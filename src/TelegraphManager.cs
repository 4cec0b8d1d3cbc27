/*
 * Connects skill buttons to telegraphs and reports when a skill input finishes. Assigning
 * skillsBindings indexes the skills by action ID, loads each button icon from Resources and binds
 * the action on the input manager. Skills with no visibility get press and release handlers that
 * only manage the cancel button; the others each get one telegraph instance. While a telegraphed
 * button is held, its telegraph is shown and follows this object. On release the telegraph is
 * hidden, and OnInputEnded fires with its direction unless the cancel button blocks it.
 */
using System;
using System.Collections.Generic;
using Talteno.Extensions;
using UnityEngine;

public class TelegraphManager : MonoBehaviour
{
    /// <summary>
    /// A reused result buffer handed to FindInRange, so range queries do not allocate a new array
    /// each time.
    /// </summary>
    private Collider[] m_inRangeResults = new Collider[120];
    private int m_inRangeNum = 0;
    private List<Collider> selectedColliders = new List<Collider>();
    int[] wids;

    public Action<int, Vector2> OnInputEnded;
    public Action<int> OnInputContinued;

    protected Dictionary<int, SkillInitDTO> DataByActionID;
    private Dictionary<int, SplatTelegraph> m_telegraphButtonDictionary = new Dictionary<int, SplatTelegraph>();

    private Camera _camera;

    protected Camera camera
    {
        get
        {
            if (_camera == null)
            {
                _camera = Camera.main;
            }

            return _camera;
        }
    }

    [SerializeField] private SplatTelegraph[] m_telegraphs;
    private SplatTelegraph m_currentUsedTelegraph;

    public Vector3 telegraphOffset;

    public ComSkillListDTO skillsBindings
    {
        set
        {
            // The lookup is rebuilt on every assignment, and Dictionary.Add throws if two skills
            // share an action ID.
            SkillInitDTO[] data = value.skillsInitData.ToArray();
            DataByActionID = new Dictionary<int, SkillInitDTO>();
            for (int i = 0; i < data.Length; i++)
            {
                SkillInitDTO item = data[i];
                DataByActionID.Add(item.actionID, item);

                // The icon path joins the asset name and button ID with an underscore: asset Hero
                // with button 3 gives Images/InputIcons/Hero_3. Resources.Load returns null if no
                // sprite exists at that path.
                string path = "Images/InputIcons/" + value.Asset + "_" + item.buttonID;
                Logger.Log("SkillSpritePath: " + path);
                Sprite icon = Resources.Load<Sprite>(path);

                if (item.visibility == SkillVisibilityType.None)
                {
                    Singleton<AwsomeRewiredManager>.Instance.Bind(item.actionID, icon, OnNonTelegraphOnPressed,
                        OnNonTelegraphOnRelease, null);
                }
                else
                {
                    BindButton(icon, item);
                }
            }
        }
    }

    /// <summary>
    /// Instantiates the first prefab whose exact runtime type is T, so a subclass of T does not
    /// match, then hands the new instance the skill data.
    /// </summary>
    private T GetTelegraph<T>(SkillInitDTO data) where T : SplatTelegraph
    {
        SplatTelegraph tele = null;
        for (int i = 0; i < this.m_telegraphs.Length; i++)
        {
            if (typeof(T) == this.m_telegraphs[i].GetType())
            {
                tele = Instantiate(m_telegraphs[i]) as SplatTelegraph;
                break;
            }
        }

        tele.initData = data;
        return (T) tele;
    }

    private SplatTelegraph GetTelegraph(TelegraphType type, SkillInitDTO data)
    {
        switch (type)
        {
            case TelegraphType.Aim:
                return GetTelegraph<AimSplatTelegraph>(data);
            case TelegraphType.Angle:
                return GetTelegraph<AngleSplatTelegraph>(data);
            case TelegraphType.Circle:
                return GetTelegraph<CircleSplatTelegraph>(data);
            case TelegraphType.Rect:
                return GetTelegraph<RectSplatTelegraph>(data);
        }

        return null;
    }

    /// <summary>
    /// A telegraph is created and hidden only on the first binding of an action ID; later calls
    /// reuse it but still rebind the input callbacks.
    /// </summary>
    public void BindButton(Sprite icon, SkillInitDTO data)
    {
        if (!m_telegraphButtonDictionary.ContainsKey(data.actionID))
        {
            var tPrefab = GetTelegraph(data.type, data);
            tPrefab.active = false;
            tPrefab.UseSkillCancelButton = data.CanUseCancelButton;
            m_telegraphButtonDictionary.Add(data.actionID, tPrefab);
        }

        Singleton<AwsomeRewiredManager>.Instance.Bind(data.actionID, icon, CallbackOnPressed, CallbackOnRelease,
            CallbackOnDirectionChange, data.isDirectional);
    }

    public bool CanUseCancelButton(int actionID)
    {
        // The key is checked first, so unknown action IDs return false instead of throwing.
        return DataByActionID.ContainsKey(actionID) && DataByActionID[actionID].CanUseCancelButton;
    }

    public void OnNonTelegraphOnPressed(Rewired.InputActionEventData eventData)
    {
        if (CanUseCancelButton(eventData.actionId))
        {
            SkillCancelButton.Show();
        }
    }

    public void OnNonTelegraphOnRelease(Rewired.InputActionEventData eventData)
    {
        // Sends the input unless the skill uses the cancel button and that button currently
        // reports Block; skills without the cancel button always send, with a zero direction.
        if (!CanUseCancelButton(eventData.actionId) || !SkillCancelButton.Block)
        {
            OnInputEnded?.Invoke(eventData.actionId, Vector2.zero);
        }
    }

    public void CallbackOnPressed(Rewired.InputActionEventData eventData)
    {
        if (m_telegraphButtonDictionary.ContainsKey(eventData.actionId))
        {
            m_currentUsedTelegraph = m_telegraphButtonDictionary[eventData.actionId];

            if (m_currentUsedTelegraph.UseSkillCancelButton)
            {
                SkillCancelButton.Show();
            }

            // The telegraph is instantiated without a parent, so its position is set explicitly
            // here and again on each direction change.
            m_currentUsedTelegraph.transform.position = transform.position + telegraphOffset;
            m_currentUsedTelegraph.active = true;
        }
    }

    public void CallbackOnRelease(Rewired.InputActionEventData eventData)
    {
        if (m_currentUsedTelegraph != null)
        {
            selectedColliders.Sort(m_currentUsedTelegraph);
            wids = new int[selectedColliders.Count];
            for (int i = 0; i < wids.Length; i++)
            {
                NPCNetworkObject nco = selectedColliders[i].GetComponent<NPCNetworkObject>();
                if (nco != null)
                {
                    wids[i] = nco.worldObjectInfo.worldID;
                }
            }

            // The telegraph is hidden before the result is sent. The current reference is cleared
            // afterwards, so a release with no matching press does nothing.
            m_currentUsedTelegraph.active = false;

            if (!m_currentUsedTelegraph.UseSkillCancelButton || !SkillCancelButton.Block)
            {
                OnInputEnded?.Invoke(eventData.actionId, m_currentUsedTelegraph.direction);
            }

            m_currentUsedTelegraph = null;
        }
    }

    public void CallbackOnDirectionChange(Rewired.InputActionEventData eventData, Vector2 direction)
    {
        // Fires on every direction change, even when no telegraph is active.
        OnInputContinued?.Invoke(eventData.actionId);

        if (m_currentUsedTelegraph == null)
            return;

        // A near-zero stick falls back to this object's facing, projected onto x/z and scaled by
        // 0.001: facing (0,0,1) gives (0,0.001), a tiny vector that still carries a heading. Any
        // other stick input is turned relative to the camera.
        if (direction.magnitude < 0.001)
        {
            direction.x = transform.forward.x;
            direction.y = transform.forward.z;
            m_currentUsedTelegraph.direction = direction * 0.001f;
        }
        else
        {
            m_currentUsedTelegraph.direction = camera.transform.RelativeDirection(direction);
        }

        m_currentUsedTelegraph.transform.position = transform.position + telegraphOffset;
    }

    private void UpdateSelection()
    {
        CleanSelected();

        if (m_currentUsedTelegraph == null)
            return;

        m_inRangeNum = m_currentUsedTelegraph.FindInRange(m_inRangeResults);
        for (int i = 0; i < m_inRangeNum; i++)
        {
            selectedColliders.Add(m_inRangeResults[i]);
            AreaUI.Selection playerSelection = m_inRangeResults[i].GetComponentInChildren<AreaUI.Selection>();
            if (playerSelection != null)
            {
                playerSelection.selection.Selected(true);
            }
        }
    }

    private void CleanSelected()
    {
        // Iterates backwards so that RemoveAt does not shift entries still to be visited; each
        // collider is deselected before it is removed.
        for (int i = selectedColliders.Count - 1; i >= 0; i--)
        {
            AreaUI.Selection select = selectedColliders[i].GetComponent<AreaUI.Selection>();
            if (select != null)
            {
                select.selection.Selected(false);
            }

            selectedColliders.RemoveAt(i);
        }
    }

    private void OnDestroy()
    {
        if (Singleton<AwsomeRewiredManager>.Exists)
        {
            Singleton<AwsomeRewiredManager>.Instance.UnbindAll();
        }
    }
}
