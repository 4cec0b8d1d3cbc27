// The settings' services: GraphicsManager applies GameData.settings' quality, AudioManager its
// volumes (the game has no settings window of its own).
using UnityEngine;
using static Build;

public static partial class Scenes
{
    static partial void BuildSettings(Transform views)
    {
        Obj("Graphics", views.root, typeof(GraphicsManager));
        var audio = Obj("Audio", views.root, typeof(AudioManager));
        audio.GetComponent<AudioManager>().MapMusic = new UnityEngine.Audio.AudioMixerGroup { name = "MapMusic" };
    }
}
