// The debug scene (opened from the settings view): the game's test tools with texts that show what
// they do, the cards and equipment screen over DebugDataProvider's cards and slots, and the player
// search over its debug players.
using System;
using System.Linq;
using Talteno.UI;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static Build;

public static partial class Scenes
{
    public const string DebugScene = "Debug";

    public static void RegisterDebug() => SceneManager.RegisterScene(DebugScene, BuildDebug);

    static void BuildDebug()
    {
        var world = new GameObject("World");
        world.SetActive(false);
        Obj("Camera", world.transform, typeof(Camera), typeof(IsometricCamera));
        var character = Obj("DebugCharacter", world.transform, typeof(Movement), typeof(DebugCharacter)).transform;
        var player = Obj("MyPlayer", world.transform, typeof(MyPlayer)).GetComponent<MyPlayer>();
        player.gun = Obj("Gun", player.transform);
        Obj("InputTester", world.transform, typeof(InputTester));
        var fx = Obj("ParticleTester", world.transform, typeof(SimpleParticleTester)).GetComponent<SimpleParticleTester>();
        fx.transform.position = new Vector3(5, 0, 0);
        fx.PositionOffset1 = fx.PositionOffset2 = fx.PositionOffset4 = Vector3.up;
        fx.Skill01a = GameObject.NewPrefab("Skill01a"); fx.Skill01b = GameObject.NewPrefab("Skill01b");
        fx.Skill01c = GameObject.NewPrefab("Skill01c"); fx.Skill02 = GameObject.NewPrefab("Skill02"); fx.Skill04 = GameObject.NewPrefab("Skill04");
        var mover = Obj("RandMover", world.transform, typeof(NavMeshAgent), typeof(RandMover)).GetComponent<NavMeshAgent>();
        Obj("Music", world.transform, typeof(AudioSource), typeof(MapMusic));
        Obj("Parse", world.transform, typeof(Parse));

        var canvas = Root("DebugCanvas", typeof(Canvas));
        var tools = Ui("Tools", canvas.transform).transform;
        Watch("Character", tools, () => "character at " + character.position + ", move " + AwsomeRewiredManager.Instance.moveAxis);
        Watch("Armor", tools, () => "MyPlayer armor " + player.armor);
        Watch("Mover", tools, () => "mover at " + mover.transform.position + " to " + mover.destination);
        var threads = DebugDataProvider.debugMessageThreadData.GetThreads();
        Watch("Threads", tools, () => "threads page " + threads[1] + " of " + threads[0] + ": "
            + string.Join(", ", ((System.Collections.Generic.List<ThreadDTO>)threads[2]).Select(t => t.title)));
        foreach (var run in new Action[] { fx.RunFX01a, fx.RunFX01b, fx.RunFX01c, fx.RunFX02, fx.RunFX04 })
            Button(run.Method.Name, tools, run.Method.Name).onClick.AddListener(() => run());

        BuildEquipment(canvas.transform);
        BuildPlayerSearch(canvas.transform);
        Activate(world, canvas);
    }

    static void Watch(string name, Transform parent, Func<string> read) => Text(name, parent).gameObject.AddComponent<Readout>().read = read;

    static void BuildEquipment(Transform parent)
    {
        var window = Ui("Equipment", parent, typeof(UIEquipmentWindow));
        var cards = window.AddComponent<DebugCards>();
        cards.selection = window.AddComponent<UICardSelectionManager>();
        cards.slots = Enumerable.Range(0, 4).Select(i =>
        {
            var category = Ui(((SlotCategory)i).ToString(), window.transform, typeof(UIEquipCategoryWindow)).GetComponent<UIEquipCategoryWindow>();
            category.category = (SlotCategory)i;
            category.transform.localPosition = new Vector3(200 * i, 300, 0);
            var slot = Ui("Slot", category.transform, typeof(Image), typeof(Outline), typeof(UICardSlot)).GetComponent<UICardSlot>();
            slot.slotCategory = (SlotCategory)i;
            return slot;
        }).ToArray();

        var inventory = Ui("Inventory", window.transform, typeof(ScrollRect), typeof(UIInventory), typeof(UICardSlotInventory)).GetComponent<UICardSlotInventory>();
        var scroll = inventory.GetComponent<ScrollRect>();
        scroll.viewport = (RectTransform)Ui("Viewport", inventory.transform).transform;
        scroll.content = (RectTransform)Ui("Content", scroll.viewport).transform;
        Set(Set(inventory, "_columns", 6), "_viewportRows", 2);
        inventory.slotCategory = SlotCategory.Inventory;
        var bar = Ui("QuickBar", window.transform, typeof(UICardSlotInventoryNoneScroll)).GetComponent<UICardSlotInventoryNoneScroll>();
        bar.slotCategory = SlotCategory.Inventory;
        bar.transform.localPosition = new Vector3(0, -300, 0);
        cards.inventories = new UICardSlot[] { inventory, bar };

        var instructions = Ui("PadInstructions", window.transform).AddComponent<UIPadInputInstructions>();
        instructions.textAButton = Text("A", instructions.transform);
        instructions.textBButton = Text("B", instructions.transform);
        instructions.textXButton = Text("X", instructions.transform);
        instructions.textYButton = Text("Y", instructions.transform);
        cards.instructions = instructions;

        var card = Prefab("Card", null, typeof(Image), typeof(UICard)).GetComponent<UICard>();
        card.highlight = Ui("Highlight", card.transform, typeof(Outline));
        card.highlight.SetActive(false);
        Text("Name", card.transform);
        var stars = Ui("Stars", card.transform, typeof(UICardStars));
        for (int i = 0; i < 5; i++)
        {
            var star = Ui("Star" + i, stars.transform).AddComponent<UIStar>();
            star.activeImage = Ui("On", star.transform, typeof(Image)).GetComponent<Image>();
            star.inactiveImage = Ui("Off", star.transform, typeof(Image)).GetComponent<Image>();
            star.activeImage.gameObject.SetActive(false);
        }
        cards.cardPrefab = card;
    }

    static void BuildPlayerSearch(Transform parent)
    {
        var search = Ui("PlayerSearch", parent, typeof(PlayerSearchComponent)).GetComponent<PlayerSearchComponent>();
        var field = Ui("SearchField", search.transform).AddComponent<SearchField>();
        field.inputField = Input("Input", field.transform);
        field.searchButton = Button("Search", field.transform, "Search");
        var entity = Prefab("Player", null, typeof(PlayerSearchEntity)).GetComponent<PlayerSearchEntity>();
        Set(entity, "m_avatarImage", Ui("Avatar", entity.transform, typeof(Image)).GetComponent<Image>());
        Set(entity, "m_textMesh", Text("Name", entity.transform));
        Set(entity, "m_addButton", Button("Add", entity.transform, "Add"));
        Set(search, "m_searchEntityPrefab", entity);
        Set(search, "m_serahcResultsContainer", Ui("Results", search.transform).transform);
        Set(search, "m_searchField", field);
        search.OnAddPlayer = p => Debug.Log("Add player " + p.playerName + " (" + p.characterDTO.modelName + ")");
    }
}

/// <summary>A text that shows a value of the scene each frame (the debug scene's readouts).</summary>
public class Readout : MonoBehaviour
{
    public Func<string> read;
    void Update() => GetComponent<TMP_Text>().text = read();
}
