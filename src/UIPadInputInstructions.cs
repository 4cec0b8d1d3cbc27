/*
 * Shows gamepad button hints for the card selection states. Each button has a text label that is
 * hidden when its instruction is empty and otherwise shows the button letter before the
 * instruction. SetInputInstructions maps a SelectionState to these hints.
 */
using TMPro;
using UnityEngine;

public class UIPadInputInstructions : MonoBehaviour
{
	private const string EMPTY = "";
	private const string A_SUFFIX = "A - ";
	private const string B_SUFFIX = "B - ";
	private const string X_SUFFIX = "X - ";
	private const string Y_SUFFIX = "Y - ";

	private const string INSTRUCT_SELECT = "Select";
	private const string INSTRUCT_BACK = "Back";

	public TextMeshProUGUI textAButton;
	public TextMeshProUGUI textBButton;
	public TextMeshProUGUI textXButton;
	public TextMeshProUGUI textYButton;

	/// <summary>
	/// All four labels are set on each call, so an omitted instruction hides its label.
	/// </summary>
	public void SetInstructions(string instructionA = "", string instructionB = "", string instructionX = "", string instructionY = "")
    {
		SetInstruction(textAButton, A_SUFFIX, instructionA);
		SetInstruction(textBButton, B_SUFFIX, instructionB);
		SetInstruction(textXButton, X_SUFFIX, instructionX);
		SetInstruction(textYButton, Y_SUFFIX, instructionY);
	}
	private void SetInstruction(TextMeshProUGUI textButton, string suffix, string instruction)
    {
		// An empty instruction hides the whole label object rather than leaving blank text.
		if (instruction.Length == 0)
		{
			textButton.gameObject.SetActive(false);
		}
		else
		{
			textButton.gameObject.SetActive(true);
			textButton.text = suffix + instruction;
		}
	}

	public void SetInputInstructions(UICardSelectionManager.SelectionState selectionState )
    {
		// Empty hides all four labels, CardPicking shows A and B, and SlotPicking adds a fixed X
		// label as well.
		switch (selectionState)
		{
			case UICardSelectionManager.SelectionState.Empty:
				SetInstructions();
				break;
			case UICardSelectionManager.SelectionState.CardPicking:
				SetInstructions(INSTRUCT_SELECT, INSTRUCT_BACK);
				break;
			case UICardSelectionManager.SelectionState.SlotPicking:
				SetInstructions(INSTRUCT_SELECT, INSTRUCT_BACK, "CHANGE MOTHERFUCKER");
				break;
		}
	}
}
