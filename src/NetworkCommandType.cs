/// <summary>
/// Keys of the commands; ToString() is the key sent on the wire.
/// </summary>
public enum NetworkCommandType
{
    Attack,
    AvatarBuy,
    AvatarShow,
    AvatarSwitch,
    Fighters,
    Init,
    Lobby,
    Move,
    Ping,
    Register,
    WorldEnter,
    woInfo
}
