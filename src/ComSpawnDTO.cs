/*
 * Parses a spawn message made of a world id, an asset name, a nested list holding x, y, z and
 * rotation, and an optional tween.
 */
using System.Collections;
using UnityEngine;

public class ComSpawnDTO : IComDTO
{
    public int worldID;
    public string assetName;
    public Vector3 position = Vector3.zero;
    public float rotation;
    public SpawnTweenDTO spawnTween;

    private ArrayList m_positionData;

    public void Update(ArrayList arrayList)
    {
        worldID = (int)arrayList[0];
        assetName = (string)arrayList[1];
        m_positionData = (ArrayList)arrayList[2];
        // position is a field, not a property, so the components of the stored Vector3 can be set
        // in place.
        position.x = (float)m_positionData[0];
        position.y = (float)m_positionData[1];
        position.z = (float)m_positionData[2];
        rotation = (short)m_positionData[3];

        // Only a five-item message carries a tween, built from the float in slot 4 and the list in
        // slot 3; any other count clears it to null.
        if (arrayList.Count == 5)
        {
            spawnTween = new SpawnTweenDTO((float)arrayList[4], (ArrayList)arrayList[3]);
        }
        else
        {
            spawnTween = null;
        }
    }

    public override string ToString()
    {
        return $"worldID: {worldID}, assetName: {assetName}, position: {position}, rotation: {rotation}, spawnTween: {(spawnTween == null ? "null" : spawnTween.ToString())}";
    }
}
