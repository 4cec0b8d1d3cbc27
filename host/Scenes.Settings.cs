// The settings: a lobby view (opened from the top bar) with the quality and the music and effects
// volumes of GameData.settings; the GraphicsManager and AudioManager that apply them.
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static Build;
using Quality = SettingsDataModel.QualitySettings;

public static partial class Scenes
{
    static partial void BuildSettingsViews(Transform views)
    {
        Obj("Graphics", views.root, typeof(GraphicsManager));
        var audio = Obj("Audio", views.root, typeof(AudioManager));
        audio.GetComponent<AudioManager>().MapMusic = new UnityEngine.Audio.AudioMixerGroup { name = "MapMusic" };

        var view = Ui("Settings", views, typeof(UIView)).GetComponent<UIView>();
        var panel = view.gameObject.AddComponent<SettingsPanel>();
        var quality = Ui("Quality", view.transform);
        panel.quality = Enum.GetNames<Quality>().Select(n => Sound(Toggle(n, quality.transform))).ToArray();
        panel.music = Input("Music", view.transform);
        panel.effects = Input("Effects", view.transform);
        Watch("Applied", view.transform, () => "quality level " + QualitySettings.GetQualityLevel() + ", GUI sound volume " + audio.GetComponent<AudioSource>().volume);
        Sound(Button("DebugTools", view.transform, "Debug tools")).onClick.AddListener(() => SceneManager.LoadScene(DebugScene));
        view.closeButton = Sound(Button("Close", view.transform, "Close"));

        var open = Sound(Button("Settings", views.parent.Cast<Transform>().First(t => t.name == "TopBar"), "Settings"));
        open.onClick.AddListener(() => view.Open());
    }

    static T Sound<T>(T control) where T : Component
    {
        Set(control.gameObject.AddComponent<ButtonSound>(), "soundLibraryKey", SoundLibraryKey.ButtonClick);
        return control;
    }
}

/// <summary>
/// The settings view's controls, bound to GameData.settings: shown from it when the view opens,
/// written to it as the player changes them (a volume is typed as a number, 0 to 1).
/// </summary>
public class SettingsPanel : MonoBehaviour
{
    public Toggle[] quality;
    public TMP_InputField music, effects;

    void Start()
    {
        GetComponent<UIView>().OnStartOpening += Refresh;
        for (int i = 0; i < quality.Length; i++)
        {
            var q = (Quality)i;
            quality[i].onValueChanged.AddListener(on => { if (on) GameData.settings.qualitySettings = q; Refresh(); });
        }
        music.onValueChanged.AddListener(v => { if (Volume(v, out float f)) GameData.settings.musicVolume = f; });
        effects.onValueChanged.AddListener(v => { if (Volume(v, out float f)) GameData.settings.sfxVolume = f; });
    }

    static bool Volume(string text, out float volume) => float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out volume);

    void Refresh()
    {
        for (int i = 0; i < quality.Length; i++) quality[i].isOn = i == (int)GameData.settings.qualitySettings;
        music.text = GameData.settings.musicVolume.ToString(CultureInfo.InvariantCulture);
        effects.text = GameData.settings.sfxVolume.ToString(CultureInfo.InvariantCulture);
    }
}
