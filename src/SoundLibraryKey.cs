/// <summary>
/// GUI sounds of the SoundLibrary asset.
/// </summary>
public enum SoundLibraryKey
{
	ButtonClick,
	OpenView,
	CharacterSelected
}
