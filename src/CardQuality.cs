/// <summary>
/// Card quality levels, numbered implicitly: Common 0, Rare 1, Epic 2.
/// </summary>
public enum CardQuality
{
	Common,
	Rare,
	Epic
}
