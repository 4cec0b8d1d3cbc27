/*
 * Holds the avatar catalogue, keyed by model name, and the selected character, both fed by server
 * events. Initialize subscribes to the avatar list, avatar switch and login events, then asks the
 * master server for avatars; replies land in OnAvatarsReceived, which fills the dictionary. A
 * login or a successful switch rebuilds the selected CharacterDTO and raises
 * OnSelectedCharacterChange, while a failed switch raises OnSelectedCharacterFail. The lookup
 * helpers turn model names or character ids into indices, DTOs and prices.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

[Serializable]
public class CharactersData : IInitializable
{
	public Action<CharacterDTO> OnSelectedCharacterChange;
	public Action OnSelectedCharacterFail;
	Dictionary<string, AvatarData> avatarsData = new Dictionary<string, AvatarData>();
	MultipleAvatarsDataLoader multipleAvatarsLoader = new MultipleAvatarsDataLoader();
	public CharacterDTO selectedCharacter;

	public IEnumerator Initialize(ComInitDTO initData)
	{
		// Listeners are added before the command is sent, so the avatars reply cannot arrive
		// unheard.
		SetComListeners();
		Singleton<NetworkClientManager>.Instance.SendCommandServer(ServerType.Master,new AvatarsCommand());
		// An empty dictionary only adds one yielded frame; the routine does not wait for the
		// avatars to actually arrive.
		if(avatarsData.Count == 0){
			yield return null;
		}

		yield return true;
	}

	public void CleanAvatarData(string modelName){
		if (avatarsData.ContainsKey(modelName))
		{
			// Only the variations are cleared; the entry stays in the dictionary, so
			// GetCharacterData still finds the model.
			avatarsData[modelName].variations.Clear();
		}
	}
	public void CleanAllAvatarData(){
		var keys = avatarsData.Keys.ToArray();
		foreach (var k in keys)
		{
			CleanAvatarData(k);
		}
	}

	/// <summary>
	/// Calls back right away if the avatar is loaded, else after reload. Without a character id,
	/// the avatar default is used. An unknown model calls nothing back.
	/// </summary>
	public void RequestAvatar(Action<AvatarData, CharacterDTO> callback ,string modelName, CharacterDTO character = default(CharacterDTO))
	{
		AvatarData avatar = GetCharacterData(modelName);
		bool characterIsSet = !string.IsNullOrEmpty(character.id);

		if(callback != null && avatar != null){
			if(avatar.isLoaded)
			callback(avatar, characterIsSet?character:avatar.GetDefaultCharacter());
			else{
				// The handler removes itself, so a later reload does not call this request again.
				Action<AvatarData> onReloaded = null;
				onReloaded = (avatarData)=>{
					avatar.OnReloaded -= onReloaded;
					callback(avatarData, characterIsSet?character:avatar.GetDefaultCharacter());
				};
				avatar.OnReloaded += onReloaded;
			 	avatar.Reload();
			}
		 }
	}



	public void RequestAllAvatars(Action<List<AvatarData>> callback)
	{
		// Every known avatar is handed to the loader, and the callback receives the list it
		// reports back.
		multipleAvatarsLoader.ReloadAllAvatars(avatarsData.Values.ToList(), callback);
	}
	void SetComListeners(){
		ComEventSystem.OnAvatarsReceived+=OnAvatarsReceived;
		ComEventSystem.OnAvatarSwitch+=OnAvatarsSwitch;
		ComEventSystem.OnLoginSuccess+=OnLoginSuccess;

	}

	void OnLoginSuccess(ComLoginDTO comLogin)
	{
		// Selection goes through GameData.characterData rather than through this instance
		// directly.
		GameData.characterData.SetSelectedCharacter(comLogin.selectdModel);
	}
	void OnAvatarsSwitch(ComAvatarSwitchDTO avatarSwitchDTO){
		Logger.Log(avatarSwitchDTO);
		if(avatarSwitchDTO.status){
			SetSelectedCharacter(avatarSwitchDTO.modelName);
		}
		else
			OnSelectedCharacterFail?.Invoke();
	}

	/// <summary>
	/// An avatar whose model name is already present is discarded, so a repeated reply never
	/// replaces existing data.
	/// </summary>
	void OnAvatarsReceived(ComFightersDTO avatarsDTO){
		AvatarData avatar;
		for (int i = 0; i < avatarsDTO.avatarsInfos.Length; i++)
		{
			avatar = new AvatarData(avatarsDTO.avatarsInfos[i]);

			Logger.Log(avatar.modelName, avatar.variations.Count);

			if (!avatarsData.ContainsKey(avatar.modelName))
			{
				avatarsData.Add(avatar.modelName, avatar);
			}

		}


	}

	public void SetSelectedCharacter(string characterID){
		Logger.Log("SetSelectedCharacter", characterID);
		selectedCharacter = new CharacterDTO(characterID) ;
		OnSelectedCharacterChange?.Invoke(selectedCharacter);
	}

	/// <summary>
	/// The index follows the dictionary's key enumeration; an unknown name returns 0, the same as
	/// the first entry.
	/// </summary>
	public int ModelIndex(string modelName){
		List<string> avatarDatas = avatarsData.Keys.ToList();
		for (int i = 0; i < avatarDatas.Count; i++)
		{
			if(avatarDatas[i] == modelName){
				return i;
			}
		}
		return 0;
	}

	public List<String> GetCharacterNames(){
		return avatarsData.Keys.ToList();
	}

	public AvatarData GetCharacterData(string modelName){
		if (string.IsNullOrEmpty(modelName))
		{
			return null;
		}
		if (avatarsData.ContainsKey(modelName))
		{
			return avatarsData[modelName];
		}
		return null;
	}

	/// <summary>
	/// The id is parsed into model and skin, then matched among that skin's variations; no match
	/// returns 0, and an unknown model makes the dictionary indexer throw.
	/// </summary>
	public int IndexByID(string characterID){
		CharacterDTO character = new CharacterDTO( characterID );
		CharacterDTO[] collection = avatarsData[character.modelName] .GetAllSkinVariations( character.skinName );
		for (int i = 0; i < collection.Length; i++)
		{
			if(collection[i].id == character.id)
				return i;
		}
		return 0;
	}

	/// <summary>
	/// The model id is the text before the first underscore, so "knight_red_2" looks up "knight";
	/// an unknown model logs an error and returns the default DTO.
	/// </summary>
	public CharacterDTO GetDTO(string characterID){
		var splitName = characterID.Split('_');
		var modelID = splitName[0];
		if (avatarsData.ContainsKey(modelID))
		{
			return avatarsData[modelID].GetVariationByID(characterID);
		}
		else
			Logger.LogError("Could not find data for: " + characterID);
		return default(CharacterDTO);
	}

	public List<PriceDTO> GetPrice(string characterID){
		return GetDTO(characterID).prices;
	}

}
