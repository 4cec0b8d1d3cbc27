/*
 * Builds fake slot and card arrays for debugging and holds one shared debug message thread data
 * instance.
 */
using UnityEngine;

public static class DebugDataProvider
{

	public static SlotDTO[] FakeSlotsDTOs()
	{
		SlotDTO[] dtos = new SlotDTO[(int)(SlotCategory.MAX)];
		for (int i = 0; i < (int)(SlotCategory.MAX); i++)
		{
			dtos[i] = new SlotDTO();
			dtos[i].slotCategory = (SlotCategory)i;
		}
		// Only the second slot gets a card, with id "1".
		dtos[1].cardID = "1";
		return dtos;
	}

	public static CardDTO[] FakeCardsDTOs()
	{
		int cardsSize = 24;
		CardDTO[] dtos = new CardDTO[cardsSize];
		for (int i = 0; i < cardsSize; i++)
		{
			// Card i gets category i modulo SlotCategory.MAX, cycling through the categories; the
			// integer Random.Range excludes its maximum, so quality is 0, 1 or 2.
			dtos[i] = new CardDTO(
				 i.ToString(),
				"card " + i,
				"karta zajebistości, ęóąśłżźćń.",
				i%5,
				5,
				(CardQuality)Random.Range(0, 3),
				(SlotCategory)((i%(int)SlotCategory.MAX))
				);
		}
		return dtos;
	}

	public static DebugMessageThreadData debugMessageThreadData = new DebugMessageThreadData();
}
