/// <summary>
/// Kind of server a uJalveviaClient talks to; its logs name it.
/// </summary>
public enum ServerType
{
    Master,
    World
}
