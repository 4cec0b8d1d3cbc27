using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// One character model from the master server's `Fighters` answer, with its looks (variations).
/// Row layout, one row per model:
///   [0] model name (string), e.g. "gangsta"
///   [1] HP, [2] AP, [3] DEF, [4] CRT (int)
///   [5] ASPD, [6] MSPD (float)
///   [7] skins (ArrayList): one ArrayList per skin holding its variation ids (string), each
///       "model_skin_variation", e.g. ["gangsta_red_1", "gangsta_red_2"]
/// The ids give the looks (Locked, no price) until Reload, which asks `AvatarShow` [model name]
/// for every look of the model with its prices and status for this account.
/// </summary>
public class AvatarData
{
	public Action<AvatarData> OnReloaded;

	public string modelName;
	public int HP;
	public int AP;
	public int DEF;
	public int CRT;
	public float ASPD;
	public float MSPD;
	public List<CharacterDTO> variations = new List<CharacterDTO>();

	private bool m_reloaded;

	/// <summary>
	/// True once Reload has been answered, until the variations are cleared.
	/// </summary>
	public bool isLoaded => m_reloaded && variations.Count > 0;

	public AvatarData(ArrayList row)
	{
		modelName = (string)row[0];
		HP = (int)row[1];
		AP = (int)row[2];
		DEF = (int)row[3];
		CRT = (int)row[4];
		ASPD = (float)row[5];
		MSPD = (float)row[6];
		foreach (ArrayList skin in (ArrayList)row[7])
		{
			foreach (string id in skin)
			{
				variations.Add(new CharacterDTO(id));
			}
		}
	}

	/// <summary>
	/// Asks the master server for this model's looks; OnReloaded is raised when they arrive.
	/// </summary>
	public void Reload()
	{
		ComEventSystem.OnAvatarShow -= OnAvatarShow;
		ComEventSystem.OnAvatarShow += OnAvatarShow;
		NetworkClientManager.Instance.SendCommandServer(ServerType.Master, new AvatarShowCommand(modelName));
	}

	/// <summary>
	/// Answers for other models are left to their own AvatarData.
	/// </summary>
	private void OnAvatarShow(ComAvatarShowDTO avatarShow)
	{
		if (avatarShow.avatarName != modelName)
		{
			return;
		}
		ComEventSystem.OnAvatarShow -= OnAvatarShow;
		variations.Clear();
		variations.AddRange(avatarShow.characters);
		m_reloaded = true;
		OnReloaded?.Invoke(this);
	}

	/// <summary>
	/// The first owned look, else the first look; default when there is none.
	/// </summary>
	public CharacterDTO GetDefaultCharacter()
	{
		foreach (CharacterDTO character in variations)
		{
			if (character.charatcerStatus == CharacterDTO.CharacterStatus.Owned)
			{
				return character;
			}
		}
		return variations.Count > 0 ? variations[0] : default(CharacterDTO);
	}

	public CharacterDTO[] GetAllSkinVariations(string skinName)
	{
		return variations.FindAll(character => character.skinName == skinName).ToArray();
	}

	public CharacterDTO GetVariationByID(string characterID)
	{
		return variations.Find(character => character.id == characterID);
	}

	/// <summary>
	/// Skin names in the order their first look comes.
	/// </summary>
	public List<string> GetSkinsKeys()
	{
		List<string> skins = new List<string>();
		foreach (CharacterDTO character in variations)
		{
			if (!skins.Contains(character.skinName))
			{
				skins.Add(character.skinName);
			}
		}
		return skins;
	}

	/// <summary>
	/// Index of the character's skin in GetSkinsKeys; 0 when the skin is unknown.
	/// </summary>
	public int SkinIndex(CharacterDTO character)
	{
		return Math.Max(0, GetSkinsKeys().IndexOf(character.skinName));
	}
}
