// The match world's scene: the isometric camera, NetworkObjectsManager with the player's,
// the other characters' and the assets' prefabs, and the world's HUD (WorldCanvas with the clock,
// announcements, kill feed, effects and the skill cancel zone; the respawn wait is the lobby UI's
// uiWait, kept across scenes). Loaded when the world is entered.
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
        SceneManager.RegisterScene(World, BuildWorld);
    }

    public static void BuildWorld()
    {
        var world = Root("WorldScene");
        Obj("Main Camera", world.transform, typeof(Camera), typeof(IsometricCamera));

        var objects = Obj("NetworkObjects", world.transform).AddComponent<NetworkObjectsManager>();
        objects.playerPrefab = Character<PlayerNetworkObject>("Player", UnityConstants.Layers.Player);
        var telegraphs = objects.playerPrefab.gameObject.AddComponent<TelegraphManager>();
        Set(telegraphs, "m_telegraphs", new SplatTelegraph[]
        {
            Telegraph<AimSplatTelegraph>(), Telegraph<AngleSplatTelegraph>(), Telegraph<CircleSplatTelegraph>(), Telegraph<RectSplatTelegraph>()
        });
        objects.characterPrefab = Character<NPCNetworkObject>("Character", UnityConstants.Layers.NPC);
        objects.characterPrefab.gameObject.AddComponent<Selection>();
        var marker = Prefab("AreaMarker", null, typeof(Projector), typeof(PoolMember), typeof(ProjectorNetworkAsset));
        marker.GetComponent<Projector>().material = new Material(Shader.Find("Projector"));
        objects.assetPrefabs = new NetworkAsset[] { marker.GetComponent<ProjectorNetworkAsset>() };

        var canvas = Root("WorldCanvas", typeof(Canvas), typeof(WorldCanvas));
        var timer = Text("Timer", canvas.transform);
        timer.gameObject.AddComponent<Zegar>().Timer = timer;
        var announces = Ui("Announces", canvas.transform).AddComponent<uiAnnounces>();
        announces.Text = Text("Text", announces.transform);

        var killing = Ui("Killing", canvas.transform);
        var row = Text("Row", killing.transform).gameObject.AddComponent<uiKillingRow>();
        row.Msg = row.GetComponent<TextMeshProUGUI>();
        killing.AddComponent<uiKilling>().RowPrefab = row.transform;

        var effects = Ui("Effects", canvas.transform).AddComponent<PlayerEffectsBar>();
        var effect = Prefab("Effect", null, typeof(Image), typeof(CanvasGroup), typeof(PlayerEffect));
        Prefab("Count", effect.transform, typeof(TextMeshProUGUI));
        effects.effectPrefab = effect.GetComponent<PlayerEffect>();

        var cancel = Ui("SkillCancel", canvas.transform).AddComponent<SkillCancelButton>();
        cancel.cButton = Ui("Zone", cancel.transform, typeof(Image)).transform;
        cancel.ChangeColors = new[] { cancel.cButton.GetComponent<Image>() };
        AddCoolDowns();

        Activate(world, canvas);
    }

    /// <summary>A character prefab: its network object, a collider on its layer, state and motion.</summary>
    static T Character<T>(string name, int layer) where T : CharacterNetworkObject
    {
        var go = GameObject.NewPrefab(name);
        go.layer = layer;
        go.AddComponent<BoxCollider>().center = Vector3.up;
        go.AddComponent<CharacterStateManager>();
        go.AddComponent<AutoMotionAnimation>();
        return go.AddComponent<T>();
    }

    static SplatTelegraph Telegraph<T>() where T : SplatTelegraph
    {
        var go = GameObject.NewPrefab(typeof(T).Name);
        Prefab("Projector", go.transform, typeof(Projector));
        var t = go.AddComponent<T>();
        var pairs = typeof(SplatTelegraph).GetField("projetorMaterialsPairs", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
        pairs.SetValue(t, System.Array.CreateInstance(pairs.FieldType.GetElementType(), 0));
        return t;
    }

    /// <summary>The on-screen action buttons fill and block while their skill cools down.</summary>
    static void AddCoolDowns()
    {
        if (!AwsomeRewiredManager.Exists) return;
        foreach (var button in AwsomeRewiredManager.Instance.GetComponentsInChildren<AwsomeRewiredButton>(true))
        {
            if (button.GetComponent<CircleGraphicsCoolDown>() != null) continue;
            button.gameObject.AddComponent<CircleGraphicsCoolDown>().fillableImage = Ui("CoolDown", button.transform, typeof(Image)).GetComponent<Image>();
        }
    }
}
