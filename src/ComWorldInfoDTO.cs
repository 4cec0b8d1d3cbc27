/*
 * Fills worldObjects from a list of per-character ArrayLists, passing each one by index to a
 * pooled WorldCharacterObjectInfoDTO whose SetData parses it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ComWorldInfoDTO : IComDTO
{
    public List<WorldCharacterObjectInfoDTO> worldObjects = new List<WorldCharacterObjectInfoDTO>();

    private List<WorldCharacterObjectInfoDTO> worldObjectsPool = new List<WorldCharacterObjectInfoDTO>();

    public void Update(ArrayList arrayList)
    {
        worldObjects.Clear();

        var newSize = arrayList.Count;
        var poolSize = worldObjectsPool.Count;
        // Grow adds objects only when the list outgrows the pool; a shorter list keeps the extra
        // pooled objects and uses just the first entries.
        if (newSize != poolSize)
        {
            Grow(newSize);
        }

        for (int i = 0; i < newSize; i++)
        {
            var characterObject = (ArrayList)arrayList[i];

            var worldObject = worldObjectsPool[i];
            
            worldObject.SetData(characterObject);

            worldObjects.Add(worldObject);
        }
    }

    private void Grow(int size)
    {
        var dif = size - worldObjectsPool.Count;

        if (dif > 0)
        {
            for (int i = 0; i < dif; i++)
            {
                worldObjectsPool.Add(new WorldCharacterObjectInfoDTO());
            }
        }
    }
}
