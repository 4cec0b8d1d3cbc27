// The match world's scene: the isometric camera, NetworkObjectsManager with the player's,
// the other characters' and the assets' prefabs, and the world's HUD (WorldCanvas with the clock,
// announcements, kill feed, scoreboard, team scores, end screens, effects, the skill cancel zone
// and the leave button; the respawn wait is the lobby UI's uiWait, kept across scenes). Loaded
// when the world is entered.
using AreaUI;
using Talteno.Pooling;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static Build;

public static partial class Scenes
{
    public const string World = "World";

    /// <summary>Registers the world scene (called from Register()).</summary>
    public static void RegisterWorld()
    {
        // The world scene is registered by name, and BuildWorld runs when that name is loaded.
        SceneManager.RegisterScene(World, BuildWorld);
    }

    public static void BuildWorld()
    {
        var world = Root("WorldScene");
        Obj("Main Camera", world.transform, typeof(Camera), typeof(IsometricCamera));

        var objects = Obj("NetworkObjects", world.transform).AddComponent<NetworkObjectsManager>();
        // The player prefab goes on the Player layer and NPCs on the NPC layer. Character sets the
        // layer on each prefab's root.
        objects.playerPrefab = Character<PlayerNetworkObject>("Player", UnityConstants.Layers.Player);
        var telegraphs = objects.playerPrefab.gameObject.AddComponent<TelegraphManager>();
        // Only the player prefab carries telegraphs: one each of aim, angle, circle and rect, set
        // into the private m_telegraphs by name.
        Set(telegraphs, "m_telegraphs", new SplatTelegraph[]
        {
            Telegraph<AimSplatTelegraph>(), Telegraph<AngleSplatTelegraph>(), Telegraph<CircleSplatTelegraph>(), Telegraph<RectSplatTelegraph>()
        });
        objects.characterPrefab = Character<NPCNetworkObject>("Character", UnityConstants.Layers.NPC);
        // Selection goes only on the NPC character prefab, not on the player's.
        objects.characterPrefab.gameObject.AddComponent<Selection>();
        var marker = Prefab("AreaMarker", null, typeof(Projector), typeof(PoolMember), typeof(ProjectorNetworkAsset));
        marker.GetComponent<Projector>().material = new Material(Shader.Find("Projector"));
        // The area marker is the only asset prefab. It is pooled through PoolMember and drawn with
        // a Projector.
        objects.assetPrefabs = new NetworkAsset[] { marker.GetComponent<ProjectorNetworkAsset>() };

        var canvas = Root("WorldCanvas", typeof(Canvas), typeof(WorldCanvas));
        var timer = Text("Timer", canvas.transform);
        // Zegar is added to the Timer text's own GameObject and pointed back at that text.
        timer.gameObject.AddComponent<Zegar>().Timer = timer;
        var announces = Ui("Announces", canvas.transform).AddComponent<uiAnnounces>();
        announces.Text = Text("Text", announces.transform);

        var killing = Ui("Killing", canvas.transform);
        var kill = Text("Row", killing.transform).gameObject.AddComponent<uiKillingRow>();
        kill.Msg = kill.GetComponent<TextMeshProUGUI>();
        // The kill feed's row template sits under the feed, and uiKilling receives its transform.
        killing.AddComponent<uiKilling>().RowPrefab = kill.transform;

        var hud = canvas.GetComponent<WorldCanvas>();
        hud.FightStats = Scoreboard(canvas.transform);
        hud.infoTDM = Ui("InfoTDM", canvas.transform).AddComponent<uiInfoTDM>();
        hud.infoTDM.Team1 = Text("Team1", hud.infoTDM.transform);
        hud.infoTDM.Team2 = Text("Team2", hud.infoTDM.transform);
        hud.endGameDM = EndGame<uiEndGameDM>("EndGameDM", canvas.transform);
        hud.endGameTDM = EndGame<uiEndGameTDM>("EndGameTDM", canvas.transform);
        // Only the TDM end screen gets a Score text. EndGame itself sets only Result, Reward and
        // RowPrefab.
        hud.endGameTDM.Score = Text("Score", hud.endGameTDM.transform);
        Text("Label", Ui("LeaveArena", canvas.transform, typeof(Image), typeof(LeaveArenaButton)).transform, "Leave");

        var effects = Ui("Effects", canvas.transform).AddComponent<PlayerEffectsBar>();
        var effect = Prefab("Effect", null, typeof(Image), typeof(CanvasGroup), typeof(PlayerEffect));
        Prefab("Count", effect.transform, typeof(TextMeshProUGUI));
        effects.effectPrefab = effect.GetComponent<PlayerEffect>();

        var cancel = Ui("SkillCancel", canvas.transform).AddComponent<SkillCancelButton>();
        cancel.cButton = Ui("Zone", cancel.transform, typeof(Image)).transform;
        cancel.ChangeColors = new[] { cancel.cButton.GetComponent<Image>() };
        // This also touches the on-screen buttons, which live outside this scene.
        AddCoolDowns();

        // The world root and the canvas are built inactive and switched on together, so every
        // Awake in either one finds the other already complete.
        Activate(world, canvas);
    }

    /// <summary>The scoreboard: the match's number, a row per player (PlayersStats keeps only its inactive template) and the own stats.</summary>
    static PlayersStats Scoreboard(Transform parent)
    {
        var board = Ui("Scoreboard", parent);
        var header = Text("Header", board.transform);
        var stats = Ui("Rows", board.transform).AddComponent<PlayersStats>();
        stats.Match_Header = header.gameObject.AddComponent<MatchHeader>();
        stats.Match_Header.Text = header;
        // The row template sits under PlayersStats's own object.
        var row = Ui("Row", stats.transform, typeof(Image)).AddComponent<PlayerStat>();
        row.BG = row.GetComponent<Image>();
        row.Icon = Ui("Icon", row.transform, typeof(Image)).GetComponent<Image>();
        (row.Name, row.Points, row.Kill, row.Die, row.Cash) = (Text("Name", row.transform), Text("Points", row.transform), Text("Kills", row.transform), Text("Deaths", row.transform), Text("Cash", row.transform));
        // The HP slider's fill is a child Image, and its RectTransform becomes the slider's
        // fillRect.
        row.HP = Ui("HP", row.transform, typeof(Slider)).GetComponent<Slider>();
        row.HP.fillRect = Ui("Fill", row.HP.transform, typeof(Image)).GetComponent<RectTransform>();
        // The template is left inactive, so only its copies show.
        row.gameObject.SetActive(false);
        stats.PlayerFramePrefab = row.transform;
        // The own stats sit beside the rows, under the board, not under PlayersStats.
        var me = Ui("Me", board.transform);
        (stats.MyPlace, stats.MyPkt, stats.MyKills, stats.MyDies, stats.MyCash) = (Text("Place", me.transform), Text("Points", me.transform), Text("Kills", me.transform), Text("Deaths", me.transform), Text("Cash", me.transform));
        return stats;
    }

    /// <summary>An end screen, hidden until the match ends: the own result and reward, a line per player (beside the inactive template) and the way back.</summary>
    static T EndGame<T>(string name, Transform parent) where T : uiEndGameDM
    {
        var end = Ui(name, parent).AddComponent<T>();
        end.Result = Text("Result", end.transform);
        end.Reward = Text("Reward", end.transform);
        end.RowPrefab = Text("Row", end.transform);
        // The row template is made inactive before the screen, so its copies start from an
        // inactive template.
        end.RowPrefab.gameObject.SetActive(false);
        Text("Label", Ui("EndMatch", end.transform, typeof(Image), typeof(EndMatchButton)).transform, "Back to the lobby");
        // Both end screens stay hidden until the match ends.
        end.gameObject.SetActive(false);
        return end;
    }

    /// <summary>A character prefab: its network object, a collider on its layer, state and motion.</summary>
    static T Character<T>(string name, int layer) where T : CharacterNetworkObject
    {
        var go = GameObject.NewPrefab(name);
        go.layer = layer;
        // The collider is centred one unit above the root's origin.
        go.AddComponent<BoxCollider>().center = Vector3.up;
        go.AddComponent<CharacterStateManager>();
        go.AddComponent<AutoMotionAnimation>();
        // The network object is added last, and callers reach the other components through its
        // gameObject.
        return go.AddComponent<T>();
    }

    static SplatTelegraph Telegraph<T>() where T : SplatTelegraph
    {
        var go = GameObject.NewPrefab(typeof(T).Name);
        // Each telegraph prefab gets a child holding a Projector.
        Prefab("Projector", go.transform, typeof(Projector));
        var t = go.AddComponent<T>();
        // The field is found by reflection as a private instance field. If it is renamed, GetField
        // returns null and SetValue throws.
        var pairs = typeof(SplatTelegraph).GetField("projetorMaterialsPairs", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
        // The empty array is made from the field's own element type, so this works whatever that
        // type is.
        pairs.SetValue(t, System.Array.CreateInstance(pairs.FieldType.GetElementType(), 0));
        return t;
    }

    /// <summary>The on-screen action buttons fill and block while their skill cools down.</summary>
    static void AddCoolDowns()
    {
        // Without the input manager there are no buttons to fit, so the world builds without
        // cooldowns.
        if (!AwsomeRewiredManager.Exists) return;
        // Passing true also includes inactive buttons.
        foreach (var button in AwsomeRewiredManager.Instance.GetComponentsInChildren<AwsomeRewiredButton>(true))
        {
            // Buttons that already have a cooldown are skipped, so building the world again does
            // not stack a second one on the same button.
            if (button.GetComponent<CircleGraphicsCoolDown>() != null) continue;
            button.gameObject.AddComponent<CircleGraphicsCoolDown>().fillableImage = Ui("CoolDown", button.transform, typeof(Image)).GetComponent<Image>();
        }
    }
}
