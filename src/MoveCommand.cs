/*
 * Keeps a three-float position payload that UpdateData overwrites in place.
 */
using System.Collections;
using UnityEngine;

public class MoveCommand : INetworkCommand
{
    private ArrayList m_moveArrayList;

    /// <summary>
    /// The three slots exist from the start, so UpdateData can assign by index without adding.
    /// </summary>
    public MoveCommand()
    {
        ArrayList arrayList = new ArrayList();
        arrayList.Add(0f);
        arrayList.Add(0f);
        arrayList.Add(0f);
        m_moveArrayList = arrayList;
    }

    public void UpdateData(Vector3 value)
    {
        m_moveArrayList[0] = value.x;
        m_moveArrayList[1] = value.y;
        m_moveArrayList[2] = value.z;
    }

    public void UpdateData(float x,float y,float z)
    {
        m_moveArrayList[0] = x;
        m_moveArrayList[1] = y;
        m_moveArrayList[2] = z;
    }

    #region INetworkCommand
    public NetworkCommandType commandType => NetworkCommandType.Move;

    /// <summary>
    /// Returns the live list, so a later UpdateData also changes a list already handed out.
    /// </summary>
    public ArrayList ToArrayList()
    {
        return m_moveArrayList;
    }
    #endregion
}
