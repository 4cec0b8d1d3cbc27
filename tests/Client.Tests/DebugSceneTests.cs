/*
 * Checks the debug scene reached after a login: dragging cards between inventory, skill slots and
 * quick bar, picking slots with a pad, the player search filter and the debug tools' output. Input
 * goes through Game.Do, which runs one host command and then one frame, and drops get 30 frames to
 * settle.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DebugSceneTests
{
    const string Equipment = "DebugCanvas/Equipment/";

    [Fact]
    public void ACardDraggedOntoASlotGoesIntoIt()
    {
        using var game = new Game().InDebugScene();
        // Precondition: Skill2's slot already holds Card1 before Card0 is dragged.
        Assert.Equal("Card1", game.Find(Equipment + "Skill2/Slot").transform.GetChild(0).name);
        game.Do("down " + Equipment + "Inventory/Viewport/Content/0/Card0 0 0");
        game.Do("drag 40 40");
        game.Do("up " + Equipment + "Skill1/Slot");
        game.Frames(30);
        var card = game.Find(Equipment + "Skill1/Slot/Card0").transform;
        // After 30 frames the dropped card sits exactly at its new slot's position.
        Assert.Equal(card.parent.position, card.position);
    }

    [Fact]
    public void OnceThePadIsUsedSubmitGoesOnToPickingASlot()
    {
        using var game = new Game().InDebugScene();
        var highlighted = new System.Collections.Generic.List<SlotCategory>();
        Object.FindObjectOfType<UICardSelectionManager>().OnSlotHighlighted += c => highlighted.Add(c);
        // Each action is pressed and then released, so each counts as one tap; using them switches
        // the manager from the Keyboard type Game sets to Joystick.
        foreach (var action in new[] { "8", "7", "7" })
        {
            game.Do("press " + action);
            game.Do("release " + action);
        }
        Assert.Equal(Rewired.ControllerType.Joystick, AwsomeRewiredManager.Instance.controllerType);
        Assert.Equal(SlotCategory.Skill1, highlighted.Last());
    }

    [Fact]
    public void WithThePadTheHighlightedCardGoesIntoTheChosenSlot()
    {
        using var game = new Game().InDebugScene();
        foreach (var line in new[] { "press 8", "release 8", "press 7", "release 7", "stick 1 0", "stick 0 0" }) game.Do(line);
        // Exactly one card must be highlighted after the stick moves and returns to rest; Single
        // fails otherwise.
        var picked = Object.FindObjectsOfType<UICard>().Single(c => c.highlight.activeSelf);
        foreach (var line in new[] { "press 7", "release 7", "press 7", "release 7" }) game.Do(line);
        Assert.Equal(game.Find(Equipment + "Skill1/Slot").transform, picked.transform.parent);
    }

    [Fact]
    public void TheInventoryKeepsItsOrderAndTheQuickBarTakesNoMoreCardsThanItsCells()
    {
        using var game = new Game().InDebugScene();
        const string inventory = Equipment + "Inventory/Viewport/Content/";
        // The card in cell 1 is read first, because once cell 0's card moves out it must be the
        // one now in cell 0.
        string next = game.Find(inventory + "1").transform.GetChild(0).name;
        for (int i = 0; i < 7; i++)
        {
            // The name is read again on each pass because cell 0's card changes after every move.
            game.Do("down " + inventory + "0/" + game.Find(inventory + "0").transform.GetChild(0).name + " 0 0");
            game.Do("drag 40 40");
            game.Do("up " + Equipment + "QuickBar");
            game.Frames(30);
            if (i == 0) Assert.Equal(next, game.Find(inventory + "0").transform.GetChild(0).name);
        }
        // Seven drops leave six cards, so the drop beyond the bar's cells is not taken.
        Assert.Equal(6, game.Find(Equipment + "QuickBar").GetComponentsInChildren<UICard>().Length);
    }

    [Fact]
    public void ASearchNarrowsThePlayerList()
    {
        using var game = new Game().InDebugScene();
        const string search = "DebugCanvas/PlayerSearch/";
        // Counts only the active result rows, since hidden rows stay children of Results.
        int Shown() => game.Find(search + "Results").transform.Cast<Transform>().Count(t => t.gameObject.activeSelf);
        game.Type(search + "SearchField/Input", "Andr");
        Assert.Equal(6, Shown());
        game.Type(search + "SearchField/Input", "Andra");
        Assert.Equal(2, Shown());
        game.Type(search + "SearchField/Input", "An");
        // The two-letter query shows no row, although both earlier matches start with it.
        Assert.Equal(0, Shown());
    }

    [Fact]
    public void TheDebugToolsShowTheirOutput()
    {
        using var game = new Game().InDebugScene();
        Assert.Equal("MyPlayer armor 95", game.Text("DebugCanvas/Tools/Armor"));
        Assert.StartsWith("threads page 1 of ", game.Text("DebugCanvas/Tools/Threads"));
        game.Click("DebugCanvas/Tools/RunFX02");
        Assert.Equal(new Vector3(5, 1, 0), Object.FindObjectsOfType<Transform>().Single(t => t.name == "Skill02(Clone)").position);
        Assert.True(game.Find("Controls/Action1").GetComponent<CanvasGroup>().alpha == 1);
        // 200 frames is about 3.3 s of game time; after it Action1 has faded out while Action2
        // stays visible.
        game.Frames(200);
        Assert.Equal(0, game.Find("Controls/Action1").GetComponent<CanvasGroup>().alpha);
        Assert.Equal(1, game.Find("Controls/Action2").GetComponent<CanvasGroup>().alpha);
    }
}
