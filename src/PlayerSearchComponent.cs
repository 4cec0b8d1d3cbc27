/*
 * Runs a player search box. Every search-field event passes the input through DebugProsessRequest,
 * which drops repeated input and clears results for short input. Otherwise it builds matching
 * character results from a local name list and hands them to OnServerResponse. That method returns
 * old rows to a pool and spawns up to six new rows, relaying each row's add click through
 * OnAddPlayer.
 */
using System;
using System.Collections.Generic;
using Talteno.Extensions;
using Talteno.Pooling;
using TMPro;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class PlayerSearchComponent : MonoBehaviour
{
	public enum PlayersSerachType
	{
		Friends,
		Recent,
	}
	/// <summary>
	/// Every spawned row's add button forwards its DTO through this delegate, so subscribers
	/// receive the clicked player.
	/// </summary>
	public System.Action<SearchCharacterDTO> OnAddPlayer;

	[SerializeField]
	private PlayerSearchEntity m_searchEntityPrefab;

	[SerializeField]
	private Transform m_serahcResultsContainer;

	[SerializeField]
	private SearchField m_searchField;

	/// <summary>
	/// Inputs shorter than this clear the results instead of searching. With the default of 3, "An"
	/// clears and "And" searches.
	/// </summary>
	[SerializeField]
	private int m_minimumCharactersToSendRequest = 3;

	private Pool m_searchEntityPool;

	/// <summary>
	/// Tracks the spawned rows so CleanResults can unsubscribe and despawn exactly those.
	/// </summary>
	private List<PlayerSearchEntity> m_currentPlayerSeachEnities = new List<PlayerSearchEntity>();

	/// <summary>
	/// Lets the same text arriving from edit end, value change and the search button run the search
	/// only once.
	/// </summary>
	private string m_lastPlayerSearchInput = string.Empty;

	private void Start()
	{
		if (m_searchEntityPrefab != null)
		{
			// Pooled rows are parented to the results container, or to this object if none is
			// assigned.
			m_searchEntityPool = new Pool(m_searchEntityPrefab.gameObject, m_serahcResultsContainer != null ? m_serahcResultsContainer : transform);
		}
		if(m_searchField != null)
		{
			m_searchField.OnEditEnd += OnEditEnd;
			m_searchField.OnSearchButtonHit += OnSearchButtonHit;
			m_searchField.OnValueChanged += OnValueChanged;
		}
	}

	private void OnEditEnd(string value)
	{
		DebugProsessRequest(value);
	}

	private void OnValueChanged(string value)
	{
		DebugProsessRequest(value);
	}

	private void OnSearchButtonHit(string value)
	{
		DebugProsessRequest(value);
	}

	private void OnServerResponse(SearchCharacterDTO[] result)
	{
		CleanResults();
		// Old rows are cleared before this check, so an empty or null result leaves the list
		// empty.
		if(m_searchEntityPool == null || result == null || result.Length == 0)
		{
			return;
		}
		// At most six rows are shown. For example, eight results produce six rows.
		int size = Math.Min(6, result.Length);
		for(int i = 0; i < size; i++)
		{
			PlayerSearchEntity serachEntity =  m_searchEntityPool.Spawn<PlayerSearchEntity>(Vector3.zero, Quaternion.identity, true);
			serachEntity.UpdateData(result[i]);
			// The row stores the delegate value current at spawn time, so subscribers added to
			// OnAddPlayer later are not seen by rows already spawned.
			serachEntity.OnAddButtonClick += OnAddPlayer;
			m_currentPlayerSeachEnities.Add(serachEntity);
		}
	}

	private void CleanResults()
	{
		for(int i = 0; i < m_currentPlayerSeachEnities.Count; i++)
		{
			// Unsubscribing before despawning stops a reused pooled row from invoking OnAddPlayer
			// more than once.
			m_currentPlayerSeachEnities[i].OnAddButtonClick -= OnAddPlayer;
			m_searchEntityPool.Remove(m_currentPlayerSeachEnities[i].gameObject);
		}
		m_currentPlayerSeachEnities.Clear();
	}


	//---------------- DEBUG

	static string[] debugCharacterNames = new string[] {"Andra", "Andras", "Andrxa", "Andrra", "Andrta", "Andrxaas", "Andrras", "Andrtaf", "Badra", "Badras", "Badrxa", "Badrra", "Cadra" };

	private void DebugProsessRequest(string value)
	{
		if (m_lastPlayerSearchInput == value)
		{
			return;
		}
		m_lastPlayerSearchInput = value;

		// The input is recorded before the length check, so retyping the same short text does not
		// clear the results again.
		if (value.Length < m_minimumCharactersToSendRequest)
		{
			CleanResults();
			return;
		}
		SearchCharacterDTO[] serverResponse = DebugFakeSearch(DebugSearchPlayers(value));
		OnServerResponse(serverResponse);
	}

	private string[] DebugSearchPlayers(string value)
	{
		List<string> names = new List<string>();
		for (int i = 0; i < debugCharacterNames.Length; i++)
		{
			// The match is a case-sensitive substring match with string.Contains. For example,
			// "dra" matches "Andra" and "Badra", but not "andra".
			if (debugCharacterNames[i].Contains(value))
				names.Add(debugCharacterNames[i]);
			// Stops after six matches, the same cap OnServerResponse applies.
			if (names.Count == 6)
				break;
		}
		return names.ToArray();
	}

	private SearchCharacterDTO[] DebugFakeSearch(string[] names)
	{
		CharacterAssetBundleEnum[] bundles = EnumExtensions.AllValues<CharacterAssetBundleEnum>();
		List<SearchCharacterDTO> result = new List<SearchCharacterDTO>();
		for (int i = 0; i < names.Length; i++)
		{			
			// Each name is paired with a random character bundle value, whose name becomes the
			// model name in the DTO.
			int random = UnityEngine.Random.Range(0, bundles.Length);
			result.Add(new SearchCharacterDTO(bundles[random].ToString(), names[i]));
		}

		return result.ToArray();
	}
}
