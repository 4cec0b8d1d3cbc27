using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The arena's way into a match: queues the player for its match type with LobbyCommand; the
/// master server answers Wait (uiWait's countdown), then WorldEnter.
/// </summary>
public class JoinMatchButton : Button
{
	public ComWorldEnterDTO.MatchType matchType = ComWorldEnterDTO.MatchType.DM;

	public override void OnPointerClick(PointerEventData eventData)
	{
		base.OnPointerClick(eventData);
		Singleton<NetworkClientManager>.Instance.SendCommandServer(ServerType.Master, new LobbyCommand(matchType.ToString()));
	}
}
