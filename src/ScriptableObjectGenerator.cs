/*
 * Static generic CreateAsset for ScriptableObject types, with an empty body.
 */
using UnityEditor;
using UnityEngine;

public class ScriptableObjectGenerator
{
    public static void CreateAsset<T>(string path) where T : ScriptableObject
    {
    }
}
