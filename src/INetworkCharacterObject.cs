/// <summary>
/// A world character as the message handlers see it; CharacterNetworkObject implements it.
/// </summary>
public interface INetworkCharacterObject : INetworkObject
{
    WorldCharacterObjectInfoDTO worldObjectInfo { get; }
    int health { set; }
    int heal { set; }
    bool isMe { get; }
    bool isFriend { get; }
    void OnRunFX(int fxID);
}
