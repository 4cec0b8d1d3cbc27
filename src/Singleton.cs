using UnityEngine;

/// <summary>
/// One component of type T per game: Instance finds it in the scene, or creates it on a new
/// GameObject when none is there; Exists asks without creating.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    public static bool Exists
    {
        get { return _instance != null || FindObjectOfType<T>() != null; }
    }

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<T>();
                if (_instance == null)
                {
                    _instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
            }
            return _instance;
        }
    }
}
