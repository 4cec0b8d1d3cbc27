/*
 * Turns a server list of per-character ArrayLists into CharacterDTO entries and takes the first
 * entry's model name as avatarName. The raw list is kept so that Clone can build a separate copy
 * by parsing it again.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class ComAvatarShowDTO : IComDTO
{
    public List<CharacterDTO> characters = new List<CharacterDTO>();
    public string avatarName = string.Empty;

    private StringBuilder s = new StringBuilder();
    private ArrayList receivedArrayList;

    public void Update(ArrayList arrayList)
    {
        characters.Clear();
        this.receivedArrayList = arrayList;

        for (int i = 0; i < arrayList.Count; i++)
        {
            var characterDTO = new CharacterDTO((ArrayList)arrayList[i]);
            characters.Add(characterDTO);
        }

        // An empty list leaves avatarName at its previous value.
        if (characters.Count > 0)
        {
            avatarName = characters[0].modelName;
        }
    }

    /// <summary>
    /// Needs a prior Update, because it replays receivedArrayList; the clone shares that ArrayList
    /// but gets its own characters list.
    /// </summary>
    public ComAvatarShowDTO Clone()
    {
        var clon = new ComAvatarShowDTO();
        clon.Update(receivedArrayList);
        return clon;
    }

    public override string ToString()
    {
        s.Clear();
        for (int i = 0; i < characters.Count; i++)
        {
            s.AppendLine(characters[i].ToString());
        }
        return s.ToString();
    }
}
