/*
 * Builds the payload for an attack command: UpdateData clears a reused list and refills it with
 * the input index and the two axis components, and ToArrayList hands out that same list.
 */
using System.Collections;
using System.Text;
using UnityEngine;

public class AttackCommand : INetworkCommand
{
    private ArrayList _attackList = new ArrayList();

    public void UpdateData(short inputIndex,Vector2 inputAxis, params short[] widsToAttack)
    {
        // Clearing first keeps each update at exactly three entries instead of appending to the
        // previous attack.
        _attackList.Clear();
        _attackList.Add(inputIndex);
        _attackList.Add(inputAxis.x);
        _attackList.Add(inputAxis.y);
    }

    #region INetworkCommand
    public NetworkCommandType commandType => NetworkCommandType.Attack;

    public ArrayList ToArrayList()
    {
        return _attackList;
    }

    /// <summary>
    /// Joins the entries with a trailing separator; index 3 with axis (0.5, -1) gives "3|0.5|-1|".
    /// </summary>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();

        for (int i = 0; i < _attackList.Count; i++)
        {
            sb.Append(_attackList[i]);
            sb.Append("|");
        }

        return sb.ToString();
    }
    #endregion
}
