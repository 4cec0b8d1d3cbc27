/// <summary>
/// Side a punch comes from (PunchData shifts its target by it).
/// </summary>
public enum PunchFromDirection
{
    Left,
    Right,
    Bottom,
    Top
}
