/*
 * Turns a list of per-object movement entries into PositionDTO values. Each entry is read as id,
 * x, y, z, rotation and state, and is written into a pooled object taken by index from a pool that
 * only grows.
 */
using System.Collections;
using System.Collections.Generic;

public class ComMoveDTO : IComDTO
{
    public List<PositionDTO> positions = new List<PositionDTO>();

    private List<PositionDTO> positionPool = new List<PositionDTO>();
    private int wid;
    private short state;
    private float x;
    private float y;
    private float z;
    private short rotation;
    private float time;

    public void Update(ArrayList arrayList)
    {
        positions.Clear();

        var newSize = arrayList.Count;
        var poolSize = positionPool.Count;
        // Grow adds objects only when the message is longer than the pool. For example, a pool of
        // 3 and a message of 5 entries adds 2; a later 2-entry message keeps all 5 and uses the
        // first 2.
        if(newSize != poolSize)
        {
            Grow(newSize);
        }
        for (int i = 0; i < newSize; i++)
        {
            var arrayPositions = (ArrayList)arrayList[i];

            wid = (int)arrayPositions[0];
            x = (float)arrayPositions[1];
            y = (float)arrayPositions[2];
            z = (float)arrayPositions[3];
            rotation = (short)arrayPositions[4];
            state = (short)arrayPositions[5];

            var position = positionPool[i];
            position.SetData(wid, x, y, z, rotation, state);
            positions.Add(position);
        }
    }

    private void Grow(int size)
    {
        var dif = size - positionPool.Count;

        if(dif > 0)
        {
            for (int i = 0; i < dif; i++)
            {
                positionPool.Add(new PositionDTO());
            }
        }
    }
}
