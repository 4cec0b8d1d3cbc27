/*
 * Subscribes in Start to quality changes from the game settings and applies each new level to
 * Unity outside the editor.
 */
using UnityEngine;

public class GraphicsManager : Singleton<GraphicsManager>
{    
    void Start()
    {
        GameData.settings.OnQualityChanged += OnQualityChange;
    }

    void OnQualityChange(SettingsDataModel.QualitySettings qualitySettings)
    {
        if (!Application.isEditor)
        {
            // The settings enum value is cast directly to a Unity quality level index.
            UnityEngine.QualitySettings.SetQualityLevel((int)qualitySettings);            
        }
    }

}
