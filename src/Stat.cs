/// <summary>
/// Avatar stats shown by UIStats: health, attack power, defence, critical, attack and move speed.
/// </summary>
public enum Stat
{
	HP,
	AP,
	DEF,
	CRT,
	ASPD,
	MSPD
}
