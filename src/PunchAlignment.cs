/// <summary>
/// Height a punch lands at (PunchData).
/// </summary>
public enum PunchAlignment
{
    Bottom,
    Middle,
    Top
}
