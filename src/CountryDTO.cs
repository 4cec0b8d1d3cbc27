/// <summary>
/// Pairs a numeric id with a Country code and two name strings.
/// </summary>
public class CountryDTO
{
	public int id;
	public Country country;
	public string name;
	public string originalName;
}
