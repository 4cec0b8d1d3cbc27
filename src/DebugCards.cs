using System.Linq;
using TMPro;
using UnityEngine;

/// <summary>
/// The equipment screen over DebugDataProvider's cards and slots: makes a card for each card,
/// puts them in their slots (the filled slots) and the inventory, and puts a card in the slot it
/// is dropped on or chosen for with the pad.
/// </summary>
public class DebugCards : MonoBehaviour
{
    public UICard cardPrefab;
    public UICardSlot[] slots, inventories;
    public UICardSelectionManager selection;
    public UIPadInputInstructions instructions;

    void Start()
    {
        var cards = DebugDataProvider.FakeCardsDTOs().Select(dto =>
        {
            var card = Instantiate(cardPrefab);
            card.name = "Card" + dto.id;
            card.cardData = dto;
            card.GetComponentInChildren<TMP_Text>().text = dto.name;
            card.GetComponentInChildren<UICardStars>().stars = dto.stars;
            return card;
        }).ToList();
        foreach (var filled in DebugDataProvider.FakeSlotsDTOs().Where(s => s.cardID != null && s.slotCategory < SlotCategory.Inventory))
        {
            var card = cards.First(c => c.cardData.id == filled.cardID);
            slots[(int)filled.slotCategory].AssignCard(card, true);
            cards.Remove(card);
        }
        inventories[0].AssignCard(cards.ToArray(), true);

        var all = slots.Concat(inventories).ToArray();
        foreach (var slot in all) slot.OnCardDrop += (s, card) => s.AssignCard(card);
        selection.Init(all);
        selection.OnSlotSelectionChoose += (slot, card) => { if (card != null) slot.AssignCard(card); };
        instructions.SetInputInstructions(UICardSelectionManager.SelectionState.Empty);
    }
}
