/*
 * Moves this object forward along its local axis at one unit per second, independent of frame
 * rate.
 */
using UnityEngine;

public class CapsuleFighter : MonoBehaviour
{
    private void Start()
    {
    }

    void OnMouseDown()
    {
    }

    private void Update()
    {
        transform.Translate(Vector3.forward * Time.deltaTime);
    }
}
