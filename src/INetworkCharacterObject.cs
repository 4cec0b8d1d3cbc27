/// <summary>
/// A world character as the message handlers see it; CharacterNetworkObject implements it.
/// </summary>
public interface INetworkCharacterObject : INetworkObject
{
    WorldCharacterObjectInfoDTO worldObjectInfo { get; set; }
    int health { get; set; }
    int heal { get; set; }
    bool isMe { get; }
    bool isFriend { get; }
    void OnRunFX(int fxID);
}
