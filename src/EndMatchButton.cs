/*
 * A UI button that disconnects the client from the World server after normal click handling.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class EndMatchButton : Button {
	
	public override void OnPointerClick(PointerEventData eventData)
	{
		base.OnPointerClick(eventData);
		Singleton<NetworkClientManager>.Instance.servers[ServerType.World].Disconnect();
	}
}
