/*
 * Holds a button's cooldown, which arrives in milliseconds.
 */
using System.Collections;

public class ComCoolDownDTO : IComDTO
{
    public short buttonID;
    public int milis;

    /// <summary>
    /// Converted on each read; for example, 1500 milliseconds gives 1.5 seconds.
    /// </summary>
    public float seconds => milis / 1000f;

    public void Update(ArrayList arrayList)
    {
        buttonID = (short)arrayList[0];
        milis = (int)arrayList[1];
    }

    public override string ToString()
    {
        return $"ButtonID: {buttonID}, Milis: {milis}, Seconds{seconds}";
    }
}
