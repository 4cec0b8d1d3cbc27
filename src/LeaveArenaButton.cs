/*
 * A button that asks a yes/no question and disconnects from the World server only when the player
 * confirms.
 */
using Talteno.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LeaveArenaButton : Button {
	
	public override void OnPointerClick(PointerEventData eventData)
	{
		base.OnPointerClick(eventData);
		PopupManager.YesNo("AreYouSureToLeaveArena", LeaveArena);
	}

	private void LeaveArena()
	{
		Singleton<NetworkClientManager>.Instance.servers[ServerType.World].Disconnect();
	}
}
