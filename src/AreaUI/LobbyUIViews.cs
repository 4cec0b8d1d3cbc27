/*
 * Runs the lobby's area menus, all held on one canvas that outlives scene loads. Trigger volumes
 * in the scene report when the player enters or leaves an area. Entering an area records its
 * section and binds input action 7, so the click opens the matching child view. While a view is
 * open, callbacks from that view hide the quick menu, turn off the input manager's active flag,
 * pin the player and move the camera. The view's closing callback undoes all of this, and its
 * final close hides the canvas.
 */
using System;
using Talteno.UI;
using DG.Tweening;
using Rewired;
using UnityEngine;
using UnityEngine.UI;

namespace AreaUI{
public class LobbyUIViews : MonoBehaviour
{
    #region Public Properties
    public SoundLibraryKey openViewSound;
    public static LobbyUIViews Instance;
    public int EnebledTimes;
    /// <summary>
    /// The setter finds and caches the Canvas and GraphicRaycaster on first use, then switches both
    /// together so that a hidden menu also stops taking clicks.
    /// </summary>
    public bool active
    {
        get
        {
            return _canvas.enabled;
        }
        set
        {
            if(_canvas==null)
            {
                _canvas = GetComponent<Canvas>();
                _raycaster = GetComponent<GraphicRaycaster>();
            }

            if (_canvas!=null)
            {
                _canvas.enabled = value;
            }
            if(_raycaster!=null)
            {
                _raycaster.enabled = value;
            }
        }
    }
    public IsometricCamera isoCamera
    {
        get
        {
 
            // Takes the first camera that carries an IsometricCamera. If none has one, the field
            // stays null and the next read scans again.
            if(_isoCamera==null)
            {

                Camera[] cameras = Camera.allCameras;
                for (int i = 0; i < cameras.Length; i++)
                {
                    _isoCamera = cameras[i].GetComponent<IsometricCamera>();
                    if(_isoCamera!=null)
                    {

                        break;
                    }
                }
                
            }
            return _isoCamera;
        }
    }
    public CanvasGroup canvasGroup
    {
        get
        {
            if (_canvasGroup == null)
            {
                _canvasGroup = GetComponent<CanvasGroup>();
            }
            return _canvasGroup;
        }
    }
    public AreaUIVolume[] uiVolumes
    {
        get
        {
            if (_uiVolumes==null)
            {
                // Cached after the first scene search. OnEnable clears the cache so that each
                // enable picks up the volumes in the current scene.
                _uiVolumes = FindObjectsOfType<AreaUIVolume>();
            }
            return _uiVolumes;
        }
    }
    public UIView[] uiViews
    {
        get
        {
            if (_uiViews == null)
            {
                // Passing true includes inactive children, so views that start hidden can still be
                // matched by section.
                _uiViews = GetComponentsInChildren<UIView>(true);
            }
            return _uiViews;
        }
    }
    public UISection currentUISection
    {
        get
        {
            return _currentSelection;
        }
        private set
        {
            // Subscribers are told only on a real change, so repeated enters of the same area, or
            // exits when the section is already Undefined, raise nothing.
            if(_currentSelection!=value)
            {
                _currentSelection = value;
                OnUISelectionChange?.Invoke(_currentSelection);
            }
        }
    }
    public Action<UISection> OnUISelectionChange;
    public Sprite selectionIcon
    {
        get
        {
            if (_selectionIcon == null)
            {
                _selectionIcon = Resources.Load<Sprite>("Images/InputIcons/Click_icon");
            }
            return _selectionIcon;
        }
    }

    #endregion

    #region Private Properties
    private UIView m_currentView;
    private LobbyCharacterController player;
    private Canvas _canvas;
    private GraphicRaycaster _raycaster;
    private IsometricCamera _isoCamera;
    private CanvasGroup _canvasGroup;
    public AreaUIVolume[] _uiVolumes;
    private UIView[] _uiViews;
    private UISection _currentSelection;
    private Sprite _selectionIcon;
    #endregion

    #region Serialized Fields
    [SerializeField] private QuickAreaUI m_quickMenu;
    #endregion

    # region Unity Callbacks

    private void Awake()
    {
        // CloseAllViews runs before the first frame, so no view starts out open.
        Instance = this;
        CloseAllViews(true);
        PopupManager.Instance.FadeOut();
        // The parent is kept across scene loads, together with its child views.
        DontDestroyOnLoad(transform.parent);
    }

    private void Start()
    {
        DontDestroyOnLoad(this);
        // The canvas starts hidden. OnOpeningView shows it again once a view starts to open.
        active = false;
    }


    private void OnEnable()
    {
        EnebledTimes++;
        Logger.Log("ON ENABLE LobbyUIViews " + EnebledTimes);
        CloseAllViews(true);
        // Dropping the cache forces a fresh FindObjectsOfType, since volumes from an earlier scene
        // may be gone.
        _uiVolumes = null;
        Logger.Log("uiVolumes: " + uiVolumes.Length);
        SetListeners();
        player = FindObjectOfType<LobbyCharacterController>();

    }

    private void OnDisable()
    {
        if (AwsomeRewiredManager.Exists)
        {
            AwsomeRewiredManager.Instance.Unbind(7, OnClickButton);            
        }
        // OnEnable subscribes to the volumes again.
        foreach (var volume in uiVolumes)
        {
            volume.OnAreaUITriggerEnter -= OnAreaUITriggerEnter;
            volume.OnAreaUITriggerExit -= OnAreaUITriggerExit;
        }
    }

    private void SetListeners()
    {
        if (AwsomeRewiredManager.Exists)
        {
        
            // Action 7 starts unbound. It is bound only when the player enters a volume.
            AwsomeRewiredManager.Instance.Unbind(7, OnClickButton);

        }

        foreach (var volume in uiVolumes)
        {
            Logger.Log("Triger " + volume.name);
            volume.OnAreaUITriggerEnter += OnAreaUITriggerEnter;
            volume.OnAreaUITriggerExit += OnAreaUITriggerExit;

            // Find the view and set the player dummy transform
            for (int i = 0; i < uiViews.Length; i++)
            {
                // Every view whose section matches the volume gets that volume's PlayerPosition.
                // If two volumes share a section, the one handled last wins.
                if (uiViews[i].section == volume.uiSection)
                {
                    uiViews[i].playerDummyTransform = volume.PlayerPosition;
                    
                }
            }
        }
    }


    private void OnAreaUITriggerEnter(AreaUIVolume areaUIvolume)
    {
        Logger.Log("Trigger Enter:" + m_currentView);
        // With no view open, the area's section becomes the click target. If a view is already
        // open, the binding is removed so the click cannot open a second view.
        if (m_currentView == null)
        {
            currentUISection = areaUIvolume.uiSection;
            AwsomeRewiredManager.Instance.Bind(7, selectionIcon, OnClickButton);



        }
        else
        {
            AwsomeRewiredManager.Instance.Unbind(7, OnClickButton);
        }
    }

    private void OnAreaUITriggerExit(AreaUIVolume areaUIvolume)
    {

     
        if (AwsomeRewiredManager.Exists)
        {
            AwsomeRewiredManager.Instance.Unbind(7, OnClickButton);
        }
        // Setting the section to Undefined raises OnUISelectionChange when the old value was
        // different.
        currentUISection = UISection.Undefined;
    }

    private void OnDestroy()
    {
        if (AwsomeRewiredManager.Exists)
        {
            AwsomeRewiredManager.Instance.Unbind(7, OnClickButton);
        }
        // Dropping all subscribers stops them from being called on a destroyed instance.
        OnUISelectionChange = null;
    }
    #endregion

    #region UIView Controls
    public void CloseAllViews(bool immidiate)
    {
        for (int i = 0; i < uiViews.Length; i++)
        {
            uiViews[i].Close(immidiate);
        }
    }



    public void MuteCurrentView()
    {
        if(m_currentView != null)
        {
            // The view fades to zero over 0.3 seconds, but it stops taking input at once.
            m_currentView.canvasGroup.DOFade(0, 0.3f);

            m_currentView.canvasGroup.interactable = false;
        }
    }

    public void UnMuteCurrentView()
    {
        if (m_currentView != null)
        {            
            // Input comes back only after the fade ends. The callback checks the view again
            // because the view may have been cleared during the 0.3 seconds.
            m_currentView.canvasGroup.DOFade(1, 0.3f).OnComplete(() =>
            {
                if (m_currentView != null) m_currentView.canvasGroup.interactable = true;
            });

            if (player!=null && m_currentView.playerDummyTransform!=null)
            {
                player.SetPositiontransform(m_currentView.playerDummyTransform);
            }
        }

    }

    public static void OpenShop(ShopCategories openCategory = ShopCategories.Tokens)
    {
        // The category is set before the view opens, so the shop window can read it when it opens.
        ShopWindow.currentSelectedCategory = openCategory;
        Instance.OpenView(UISection.Shop);
    }

    public static void Open(UISection section)
    {
        Instance.OpenView(section);
    }

    public void OnClickButton(InputActionEventData eventData)
    {
        AudioManager.Instance.PlaySFXGUI(SoundLibrary.GetClip(openViewSound));
        // Opens whatever section the last trigger enter recorded.
        OpenView(currentUISection);
    }
    public void OpenView(UISection section)
    {

        if (m_currentView!=null)
        {
            // The open view closes with its animation before the new one is picked; its end no
            // longer hides the canvas the new view opens on.
            m_currentView.OnClosed -= OnClosed;
            m_currentView.Close(false); 
        }



        isoCamera.ZoomIn(true);
        for (int i = 0; i < uiViews.Length; i++)
        {
            // Only the first view with a matching section is opened.
            if (uiViews[i].section == section)
            {
                m_currentView = uiViews[i];
                m_currentView.OnStartOpening += OnOpeningView;
                m_currentView.OnStartClosing += OnClosingView;
                // Removing OnClosed before adding it keeps a single subscription when the same
                // view is opened again.
                m_currentView.OnClosed -= OnClosed;
                m_currentView.OnClosed += OnClosed;

                m_currentView.Open(false);


                // Once the view has opened, the player is placed at that view's dummy transform,
                // if one was assigned.
                if (player != null && m_currentView.playerDummyTransform != null)
                {
                    player.SetPositiontransform(m_currentView.playerDummyTransform);
                }


                if (isoCamera != null && m_currentView.useCustomCameraPositionAndRotation)
                {

                    isoCamera.SetTemporaryPositionAndROtation(m_currentView.cameraData);
                }

                return;
            }
        }

                // Reached when no view carries the requested section, such as Undefined.
                Logger.Log("Section " + section.ToString() + " not found!");
    }

    void OnClosed()
    {
        // Only the view in m_currentView keeps this handler, so only its final close hides the
        // canvas.
        active = false;
    }

    void ClearCurrentView()
    {
        if (m_currentView==null)
        {
            return;
        }
        // OnClosed stays subscribed here, so the view's later close can still hide the canvas.
        m_currentView.OnStartOpening -= OnOpeningView;
        m_currentView.OnStartClosing -= OnClosingView;
        m_currentView = null;
    }

    void OnOpeningView()
    {
        // While a view is open, the input manager's active flag is off. OnClosingView turns it
        // back on.
        AwsomeRewiredManager.Instance.active = false;
        active = true;

        if (m_quickMenu != null)
        {
            m_quickMenu.gameObject.SetActive(false);
        }
    }

    void OnClosingView()
    {
        AwsomeRewiredManager.Instance.active =true;
        ClearCurrentView();
        if (player!=null)
        {
            // Passing null releases the player from the view's dummy position.
            player.SetPositiontransform(null);
        }
        // The camera returns to its own position and rotation and zooms out again. This undoes the
        // temporary camera data and the zoom applied in OpenView.
        isoCamera.RevertOriginalPositionAndRotation();
        isoCamera.ZoomIn(false);
        if (m_quickMenu != null)
        {
            m_quickMenu.gameObject.SetActive(true);
        }

    }

    #endregion
}
}
