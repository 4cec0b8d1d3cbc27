/*
 * Keeps one EffectDTO and has it refill itself from each received list.
 */
using System.Collections;

public class ComEffectDTO : IComDTO
{
    public EffectDTO effect = new EffectDTO();

    public void Update(ArrayList arrayList)
    {
        effect.UpdateData(arrayList);
    }
}
