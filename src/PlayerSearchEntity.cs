/*
 * Shows one player search result, with an avatar sprite and the player name. Its add button
 * reports the stored DTO through OnAddButtonClick.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PlayerSearchEntity : MonoBehaviour
{
	[SerializeField]
	private Image m_avatarImage;

	[SerializeField]
	private TextMeshProUGUI m_textMesh;

	[SerializeField]
	private Button m_addButton;

	public Action<SearchCharacterDTO> OnAddButtonClick;

	SearchCharacterDTO m_searchEntity;

	void Awake()
	{
		m_addButton.onClick.AddListener(OnAddButtonClickHandler);
	}

	void OnAddButtonClickHandler()
	{
		// The DTO passed is the one from the most recent UpdateData call. If there are no
		// subscribers, nothing happens.
		OnAddButtonClick?.Invoke(m_searchEntity);
	}

	public void UpdateData(SearchCharacterDTO data)
	{
		m_searchEntity = data;
		if(m_avatarImage != null)
			m_avatarImage.sprite = Resources.Load<Sprite>("Images/Characters/" + data.characterDTO.modelName);
		m_textMesh?.SetText(data.playerName);
	}
}
