/// <summary>
/// A world character that is not the local player: other players in the match. Skill telegraphs
/// pick these as targets.
/// </summary>
public class NPCNetworkObject : CharacterNetworkObject
{
}
