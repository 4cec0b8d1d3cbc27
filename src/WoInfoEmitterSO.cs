/*
 * ScriptableObject type declaring empty Start and Update methods and no data.
 */
using UnityEngine;

public class WoInfoEmitterSO : ScriptableObject
{
    void Start()
    {

    }

    void Update()
    {

    }
}
