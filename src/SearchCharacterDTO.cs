/// <summary>
/// A player found by the search, with the model their avatar shows.
/// </summary>
public class SearchCharacterDTO
{
	public CharacterDTO characterDTO;
	public string playerName;

	public SearchCharacterDTO(string modelName, string playerName)
	{
		characterDTO = new CharacterDTO { modelName = modelName };
		this.playerName = playerName;
	}
}
