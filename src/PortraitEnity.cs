/*
 * Shows one portrait by loading a sprite named by the given id from Images/Characters in
 * Resources.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PortraitEnity : MonoBehaviour
{
	[SerializeField]
	private Image image;
	[SerializeField]
	private Image border;

	public void FillEnity(string imageID)
    {
		image.sprite = Resources.Load<Sprite>("Images/Characters/" + imageID);
	}
}
