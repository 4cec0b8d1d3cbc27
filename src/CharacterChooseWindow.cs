/*
 * Drives the character wardrobe screen. While the parent View is open, it listens to the scroll
 * views, the touch panel and the buttons, and it stops listening when the View closes. Picking a
 * model requests that model's avatar data, and the reply fills the skin scroll. A chosen skin
 * fills the variation grid, and a chosen variation is previewed on the lobby character along with
 * its names and stats. Owned variations can be sent to the server as the new selection, while
 * buyable ones go through a confirmation popup and a buy command whose reply reloads the model's
 * avatar data.
 */
using Talteno.Extensions;
using Talteno.UI;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class CharacterChooseWindow : MonoBehaviour
{
    public SoundLibraryKey selectedSound;
    List<string> modelData;
    int modelIndex;

    /// <summary>
    /// Last variation picked in the grid; the buy and select commands take their character id from
    /// it.
    /// </summary>
    CharacterDTO m_previewCharacter;
    /// <summary>
    /// Character whose names and stats are on screen. It is set on opening, by each avatar reply
    /// and by each variation pick.
    /// </summary>
    CharacterDTO m_currentSelection;

    IsometricCamera _isometricCamera;
    /// <summary>
    /// Found in the scene on first use and cached; the search runs again whenever the cached
    /// reference is null or destroyed.
    /// </summary>
    protected IsometricCamera isometricCamera
    {
        get
        {
            if (_isometricCamera == null)
            {
                _isometricCamera = FindObjectOfType<IsometricCamera>();
            }

            return _isometricCamera;
        }
    }

    LobbyCharacterController _lobbyCharacter;
    LobbyCharacterController lobbyCharacter
    {
        get
        {
            if (_lobbyCharacter == null)
            {
                _lobbyCharacter = FindObjectOfType<LobbyCharacterController>();
            }

            return _lobbyCharacter;
        }
    }

    [SerializeField]
    CharacterScrollView m_skinScrollView;
    [SerializeField]
    VariationRegularScroll m_variationScrollView;
    [SerializeField]
    TextMeshProUGUI CharacterName;
    [SerializeField]
    TextMeshProUGUI OutfitName;
    [SerializeField]
    AwsomeTouchPanel TouchPanel;
    [SerializeField]
    BuyButton buyButton;
    [SerializeField]
    Button selectButton;

    public float zoomPercentSpeed;
    int variationIndex;

    View wardrobeView;

    /// <summary>
    /// Command objects reused for every send; their data is overwritten just before each one goes
    /// out.
    /// </summary>
    AvatarSwitchCommand avatarSelectCommand = new AvatarSwitchCommand();
    AvatarBuyCommand avatarBuyCommand = new AvatarBuyCommand();

    /// <summary>
    /// Wraps to the first model past the end: with 3 models, index 2 becomes 3, which is greater
    /// than 2, so it resets to 0.
    /// </summary>
    public void NextModelIndex()
    {
        modelIndex++;

        if (modelIndex > modelData.Count - 1)
        {
            modelIndex = 0;
        }

        OnModelSelected(modelData[modelIndex]);
    }

    /// <summary>
    /// Wraps to the last model before the start: with 3 models, index 0 becomes -1 and resets to 2.
    /// </summary>
    public void PreviousModelIndex()
    {
        modelIndex--;

        if (modelIndex < 0)
        {
            modelIndex = modelData.Count - 1;
        }

        OnModelSelected(modelData[modelIndex]);
    }

    /// <summary>
    /// Subscribes to the view's open and close events once for the object's lifetime; all other
    /// listeners are attached per opening in SetListeners.
    /// </summary>
    void Start()
    {
        wardrobeView = GetComponentInParent<View>();
        wardrobeView.OnStartOpening += OnOpening;
        wardrobeView.OnClosed += OnClosing;
    }

    /// <summary>
    /// Run on each opening, as the models arrive after Start. Both scroll views start empty; they
    /// are filled when the avatar request answers.
    /// </summary>
    void InitModelsList()
    {
        modelData = GameData.characterData.GetCharacterNames();
        modelIndex = modelData.Index(GameData.characterData.selectedCharacter.modelName);

        m_skinScrollView.UpdateData (new List<string>())  ;
        m_variationScrollView.UpdateData(new CharacterDTO[0]);
    }

    void OnSelectedCharacterChange(CharacterDTO character)
    {
        OnVariationSelected(character.id);
    }

    void OnOpening()
    {
        // The model list and index must be filled before the avatar request, since its reply and
        // the next/previous buttons rely on them.
        InitModelsList();
        m_currentSelection = GameData.characterData.selectedCharacter;
        SetListeners(true);
        // Asks for the selected character's model data; OnModelsRequestReceived receives the reply
        // along with the character to show.
        GameData.characterData.RequestAvatar(OnModelsRequestReceived, m_currentSelection.modelName, m_currentSelection);
    }

    void OnClosing()
    {
        // Discards any preview by reloading the character that is actually selected.
        lobbyCharacter.LoadCharacter(GameData.characterData.selectedCharacter);
        SetListeners(false);
    }

    /// <summary>
    /// True attaches every handler and false detaches the same set; calls must alternate, because
    /// two true calls in a row would run each handler twice.
    /// </summary>
    void SetListeners(bool value)
    {
        if (value)
        {
            if (m_skinScrollView != null)
            {
                m_skinScrollView.OnSelected += OnSkinSelected;
            }

            if (m_variationScrollView != null)
            {
                m_variationScrollView.OnSelected += OnVariationSelected;
            }

            if (TouchPanel != null)
            {
                TouchPanel.OnDown += OnRotationDown;
                TouchPanel.OnUp += OnRotationUp;
                TouchPanel.OnZoom += OnTouchZoom;
            }

            if (buyButton != null)
            {
                buyButton.OnBuyButtonClick += OnBuyButtonPress;
            }

            if (selectButton != null)
            {
                selectButton.onClick.AddListener(OnSelectedCharacter);
            }

            // When the global selection changes, the preview and the buy/select buttons are
            // refreshed for the new character, so the select button hides once it is the selected
            // one.
            GameData.characterData.OnSelectedCharacterChange += OnSelectedCharacterChange;
        }
        else
        {
            if (m_skinScrollView != null)
            {
                m_skinScrollView.OnSelected -= OnSkinSelected;
            }

            if (m_variationScrollView != null)
            {
                m_variationScrollView.OnSelected -= OnVariationSelected;
            }

            if (TouchPanel != null)
            {
                TouchPanel.OnDown -= OnRotationDown;
                TouchPanel.OnUp -= OnRotationUp;
                TouchPanel.OnZoom -= OnTouchZoom;
            }

            if (buyButton != null)
            {
                buyButton.OnBuyButtonClick -= OnBuyButtonPress;
            }

            if (selectButton != null)
            {
                selectButton.onClick.RemoveListener(OnSelectedCharacter);
            }

            GameData.characterData.OnSelectedCharacterChange -= OnSelectedCharacterChange;
        }
    }

    /// <summary>
    /// Fills the labels through translation keys built from the names (model "knight" gives
    /// "AvatarName_knight") and shows the stats from the model's AvatarData.
    /// </summary>
    void UpdateWinStats()
    {
        string modelName = m_currentSelection.modelName;
        string modelWin = GameData.TranslateIT("AvatarName_" + modelName);
        string skinWin = GameData.TranslateIT("AvatarName_" + m_currentSelection.skinName);

        FillCharacterName(modelWin);
        FillOutfitName(skinWin);

        AvatarData data = GameData.characterData.GetCharacterData(m_currentSelection.modelName);
        UIStats.SetIcon(modelName);
        uiSkills.Set(modelName);

        UIStats.Set(Stat.HP, (int)data.HP);
        UIStats.Set(Stat.AP, (int)data.AP);
        UIStats.Set(Stat.DEF, (int)data.DEF);
        UIStats.Set(Stat.CRT, (int)data.CRT);
        UIStats.Set(Stat.ASPD, (float)data.ASPD);
        UIStats.Set(Stat.MSPD, (float)data.MSPD);
    }

    /// <summary>
    /// Handles every avatar reply: the character in the reply becomes the displayed one, then the
    /// skin scroll is rebuilt.
    /// </summary>
    void OnModelsRequestReceived(AvatarData avatarData, CharacterDTO character)
    {
        m_currentSelection = character;
        UpdateWinStats();

        List<string> skins = avatarData.GetSkinsKeys();
        // Position of the reply character's skin among the skin keys; the scroll jumps there with
        // no animation.
        int index = avatarData.SkinIndex(character);
        string selectedSkin = skins[index];
        m_skinScrollView.UpdateData(skins);
        m_skinScrollView.SetIndex(index, true);
    }

    void OnModelSelected(string modelName)
    {
        // Sends no specific character, only the model name.
        GameData.characterData.RequestAvatar(OnModelsRequestReceived, modelName, default);
    }

    void OnSkinSelected(string skin)
    {
        // Fetches the variations of the chosen skin for the displayed model and preselects the one
        // matching the globally selected character, or the first one if none matches.
        CharacterDTO[] variation = GameData.characterData.GetCharacterData(m_currentSelection.modelName).GetAllSkinVariations(skin);
        int index = 0;

        for (int i = 0; i < variation.Length; i++)
        {
            if (variation[i].id == GameData.characterData.selectedCharacter.id)
            {
                index = i;
                break;
            }
        }

        // SetIndex raises the grid's OnSelected, so OnVariationSelected runs for the preselected
        // variation. With no variations, SetIndex(0) returns without selecting anything.
        m_variationScrollView.UpdateData(variation);
        m_variationScrollView.SetIndex(index);
    }

    void OnVariationSelected (string characterID)
    {
        Logger.Log(" OnVariationSelected characterID: " + characterID);
        m_previewCharacter = GameData.characterData.GetDTO(characterID);
        // The buy button is filled only for buyable characters.
        if (m_previewCharacter.charatcerStatus == CharacterDTO.CharacterStatus.ToBuy)
        {
            buyButton.Set(m_previewCharacter);
        }
        buyButton.gameObject.SetActive(m_previewCharacter.charatcerStatus == CharacterDTO.CharacterStatus.ToBuy);
        // The select button shows only for an owned character that is not already the selected
        // one.
        selectButton.gameObject.SetActive(m_previewCharacter.charatcerStatus == CharacterDTO.CharacterStatus.Owned && m_previewCharacter.id != GameData.characterData.selectedCharacter.id);
        lobbyCharacter.LoadCharacter(m_previewCharacter);
        m_currentSelection = m_previewCharacter;
        UpdateWinStats();
    }

    /// <summary>
    /// Unsubscribes first, so each subscription made in SendBuyCommand handles one reply, including
    /// a failed one.
    /// </summary>
    void OnAvatarBuy(ComAvatarBuyDTO comAvatar)
    {
        ComEventSystem.OnAvatarBuy -= OnAvatarBuy;

        if (!comAvatar.status)
        {
            return;
        }

        GameData.characterData.SetSelectedCharacter(comAvatar.id);

        // The model name is the part of the id before the first underscore: "knight_red" gives
        // "knight".
        string modelName = comAvatar.id.Split('_')[0];

        // The cached avatar data is cleared before the new request so that the reply carries the
        // purchased status.
        GameData.characterData.CleanAvatarData(modelName);
        GameData.characterData.RequestAvatar(OnModelsRequestReceived, modelName, m_currentSelection);
    }

    void FillCharacterName(string characterName)
    {
        if (CharacterName != null)
        {
            CharacterName.text = characterName;
        }
    }

    void FillOutfitName(string characterName)
    {
        if (OutfitName != null)
        {
            OutfitName.text = characterName;
        }
    }

    void OnTouchZoom(float delta)
    {
        // Zoom scales with frame time: a delta of 6 over a 0.02 s frame adds 0.04 to zoomPercent.
        isometricCamera.zoomPercent += delta * Time.deltaTime / 3.0f;
    }

    void OnRotationDown(UnityEngine.EventSystems.PointerEventData data)
    {
        lobbyCharacter.OnRotationDown(data);
    }

    void OnRotationUp(UnityEngine.EventSystems.PointerEventData data)
    {
        lobbyCharacter.OnRotationUp(data);
    }

    /// <summary>
    /// Compares the price with the balance in its own currency. A short balance opens a notice;
    /// otherwise a confirmation opens whose yes-callback is SendBuyCommand.
    /// </summary>
    void OnBuyButtonPress(PriceDTO price)
    {
        CurrencyDataModel currencyData = GameData.Currency;

        if (price.type == Currency.Cash)
        {
            if (price.value > currencyData.cash)
            {
                PopupManager.Instance.GetPopup<InfoPopup>().Open("YouDontHaveEnoughCash", null, null, Nothing);
            }
            else
            {
                PopupManager.Instance.GetPopup<InfoPopup>().Open("DoYouWantToBuyThisSkin", SendBuyCommand, Nothing, null);
                // The command is filled with the previewed id and currency right after the popup
                // opens, so SendBuyCommand sends these values.
                avatarBuyCommand.UpdateData(m_previewCharacter.id, price.type);
            }
        }

        if (price.type == Currency.Token)
        {
            if (price.value > currencyData.tokens)
            {
                PopupManager.YouDontHaveEnoughTokens();
            }
            else
            {
                PopupManager.YesNo("DoYouWantToBuyThisSkin", SendBuyCommand, null);
                avatarBuyCommand.UpdateData(m_previewCharacter.id, price.type);
            }
        }
    }

    /// <summary>
    /// Empty callback handed to the popup for buttons that need no action.
    /// </summary>
    void Nothing()
    {

    }

    /// <summary>
    /// Sends the previewed character to the master server as the new selection and plays the
    /// selection sound.
    /// </summary>
    void OnSelectedCharacter()
    {
        Logger.Log("OnSelectedCharacter", "NetworkClientManager SendCommandServer", m_previewCharacter.id);
        avatarSelectCommand.UpdateData(m_previewCharacter.id);
        NetworkClientManager.Instance.SendCommandServer(ServerType.Master, avatarSelectCommand);
        AudioManager.Instance.PlaySFXGUI(SoundLibrary.GetClip(selectedSound));
    }

    void SendBuyCommand()
    {
        Logger.Log("SendBuyCommand");
        // Subscribes before sending, so the reply cannot arrive before the handler is attached.
        ComEventSystem.OnAvatarBuy += OnAvatarBuy;
        NetworkClientManager.Instance.SendCommandServer(ServerType.Master, avatarBuyCommand);
    }
}
