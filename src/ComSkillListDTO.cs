/*
 * Reads an asset name from slot 0 and builds one SkillInitDTO from each later slot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ComSkillListDTO : IComDTO
{
    public string Asset = "";
    public List<SkillInitDTO> skillsInitData = new List<SkillInitDTO>();

    public void Update(ArrayList arrayList)
    {
        skillsInitData.Clear();
        Asset = (string)arrayList[0];
        Logger.Log("***********************************************************" + Asset + ", size:" + arrayList.Count);
        // The loop starts at 1 to skip the asset name, so each skill gets index x - 1; for
        // example, slot 3 becomes skill 2.
        for (int x = 1; x < arrayList.Count; x++)
        {
            ArrayList arlst = arrayList[x] as ArrayList;
            skillsInitData.Add(new SkillInitDTO(x - 1, arlst));
        }
    }
}
