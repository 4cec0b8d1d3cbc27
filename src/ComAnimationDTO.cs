/*
 * Copies a world object id, an animation index and a speed from a server ArrayList, in that fixed
 * order, using exact-type casts.
 */
using System.Collections;

public class ComAnimationDTO : IComDTO
{
    public int worldID;
    public short animationIndex;
    public float animationSpeed;

    public void Update(ArrayList arrayList)
    {
        worldID = (int)arrayList[0];
        animationIndex = (short)arrayList[1];
        animationSpeed = (float)arrayList[2];
    }
}
