/*
 * Rebuilds a new AttackedDataDTO from each received ArrayList.
 */
using System.Collections;

public class ComAttackDTO : IComDTO {

    public AttackedDataDTO attackedData;


    public void Update(ArrayList arrayList)
        {
        attackedData = new AttackedDataDTO(arrayList);       
    }
}
