/*
 * On-screen touch controls made up of one movement region and five action buttons. Setting active
 * shows or hides the whole GameObject. Setting layout enables all five buttons for Lobby and
 * Fight, but only button A for AreaUI.
 */
using Rewired.ComponentControls;
using UnityEngine;

public class VirtualInputLayout : MonoBehaviour, IInputUI
{
	public TouchRegion moveRegion;

	public TouchButton actionButton1_A;

	public TouchButton actionButton2_B;

	public TouchButton actionButton3_X;

	public TouchButton actionButton4_Y;

	public TouchButton actionButton5_R1;

	private bool _active;

	[SerializeField]
	private InputLayout _layout;

	private CanvasGroup _canvasGroup;

	public bool visible = true;

	public bool active
	{
		get
		{
			return _active;
		}
		set
		{
			_active = value;
			base.gameObject.SetActive(_active);
		}
	}

	/// <summary>
	/// Only this setter calls SwicthLayout, so a value placed in _layout through the inspector does
	/// not update the buttons until the property is assigned.
	/// </summary>
	public InputLayout layout
	{
		get
		{
			return _layout;
		}
		set
		{
			_layout = value;
			SwicthLayout(_layout);
		}
	}

	/// <summary>
	/// After the first GetComponent the result is cached; if no CanvasGroup is found, the lookup
	/// runs again on each access.
	/// </summary>
	protected CanvasGroup canvasGroup
	{
		get
		{
			if (_canvasGroup == null)
			{
				_canvasGroup = GetComponent<CanvasGroup>();
			}
			return _canvasGroup;
		}
	}

	private void SwicthLayout(InputLayout layout)
	{
		// Any layout other than these three leaves the buttons' interactable state unchanged.
		switch (layout)
		{
		case InputLayout.Lobby:
		case InputLayout.Fight:
			actionButton1_A.interactable = true;
			actionButton2_B.interactable = true;
			actionButton3_X.interactable = true;
			actionButton4_Y.interactable = true;
			actionButton5_R1.interactable = true;
			break;
		case InputLayout.AreaUI:
			actionButton1_A.interactable = true;
			actionButton2_B.interactable = false;
			actionButton3_X.interactable = false;
			actionButton4_Y.interactable = false;
			actionButton5_R1.interactable = false;
			break;
		}
	}
}
