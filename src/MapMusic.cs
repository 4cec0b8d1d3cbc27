/*
 * On Awake, routes this object's AudioSource into the audio manager's map music mixer group. It
 * logs and leaves the source unchanged when either is missing.
 */
using UnityEngine;
using UnityEngine.Audio;

public class MapMusic : MonoBehaviour
{
    public void Awake()
    {
        Logger.Log("MapMusic Awake");
        AudioSource aSource = GetComponent<AudioSource>();
        // Returns early, before any routing, when no AudioSource is attached.
        if(aSource == null)
        {
            Logger.Log("AS is NULL");
            return;
        }

        if(AudioManager.Instance != null)
        {
            aSource.outputAudioMixerGroup = AudioManager.Instance.MapMusic;
        }
        else
        {
            Logger.Log("AudioManager is NULL");
        }
        Logger.Log("MapMusic End Awake");
    }
}
