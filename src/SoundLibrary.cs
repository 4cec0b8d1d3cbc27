/*
 * Maps SoundLibraryKey values to AudioClips in a ScriptableObject asset, loaded lazily from
 * Resources at SOLibs/SoundLibrary. GetClip scans the serialized array on a key's first request
 * and caches the match in a dictionary on that asset, so later lookups skip the scan.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class SoundClipData
{
    [SerializeField]
    public SoundLibraryKey key;
    [SerializeField]
    public AudioClip audio;
    public SoundClipData(SoundLibraryKey key)
    {
        this.key = key;
    }
}


[CreateAssetMenu(fileName = "SoundLibrary", menuName = "GenerateSOAsset/SoundLibrary/SoundLibrary")]
public class SoundLibrary : ScriptableObject
{
    [SerializeField] public SoundClipData[] soundDatas = new SoundClipData[0];
    private Dictionary<SoundLibraryKey, SoundClipData> m_soundDataDict = new Dictionary<SoundLibraryKey, SoundClipData>();
    private static SoundLibrary _soundLibabry;

    private static SoundLibrary library
    {
        get
        {
            // If the asset is missing, Resources.Load returns null and the property stays null, so
            // GetClip throws NullReferenceException.
            if (_soundLibabry == null)

                _soundLibabry = Resources.Load<SoundLibrary>(@"SOLibs/SoundLibrary");

            return _soundLibabry;

        }


    }

    public bool Contains(SoundLibraryKey key)
    {
        // Contains scans the array directly and does not use the cache.
        for (int i = 0; i < soundDatas.Length; i++)
        {
            if (soundDatas[i].key == key)
                return true;
        }

        return false;
    }

    /// <summary>
    /// Получает аудиоклип по ключу
    /// </summary>
    /// <param name="key"> Ключ SoundLibraryKey </param>
    /// <returns>AudioClip</returns>
    public static AudioClip GetClip(SoundLibraryKey key)
    {


        // For duplicate keys the first array entry wins. A key absent from the array falls through
        // to the indexer below, which throws KeyNotFoundException.
        if (!library.m_soundDataDict.ContainsKey(key))
        {
            for (int i = 0; i < library.soundDatas.Length; i++)
            {
                if (library.soundDatas[i].key == key)
                {

                    library.m_soundDataDict.Add(key, library.soundDatas[i]);
                    return library.soundDatas[i].audio;
                }
            }
        }



        return library.m_soundDataDict[key].audio;
    }
}
