/// <summary>
/// Language entry whose constructor creates a CountryDTO, so countryDTO starts non-null.
/// </summary>
public class LanguageDTO
{
	public string cc;
	public string name;
	public string originalName;
	public CountryDTO countryDTO;

	public LanguageDTO()
	{
		countryDTO = new CountryDTO();
	}
}
