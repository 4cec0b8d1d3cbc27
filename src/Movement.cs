using UnityEngine;

/// <summary>
/// Base of the character movers: moves along a world direction (length up to 1) and turns toward
/// it. This plain version moves by transform at `speed` units per second.
/// </summary>
public class Movement : MonoBehaviour
{
    public float speed = 6f;

    public virtual void ApplyMove(Vector3 direction)
    {
        transform.position += direction * speed * Time.deltaTime;
        ApplyRotation(direction);
    }

    public virtual void ApplyRotation(Vector3 direction)
    {
        if (direction != Vector3.zero)
        {
            transform.rotation = Quaternion.LookRotation(direction.normalized);
        }
    }
}
