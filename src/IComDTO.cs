using System.Collections;

/// <summary>
/// A message's typed view: Update reads the payload list that the server sent.
/// </summary>
public interface IComDTO
{
    void Update(ArrayList arrayList);
}
