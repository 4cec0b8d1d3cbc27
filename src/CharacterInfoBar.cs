using UnityEngine;

/// <summary>
/// The name bar over a world character: flag, name, team colour and health percent. Once attached
/// to the world canvas it follows its character.
/// </summary>
public class CharacterInfoBar : MonoBehaviour
{
    public string Flag;
    public string Name = string.Empty;
    public Color color;
    public int health;
    public Transform target;
    public Vector3 offset = new Vector3(0f, 2.5f, 0f);

    private void LateUpdate()
    {
        if (target != null)
        {
            transform.position = target.position + offset;
        }
    }
}
