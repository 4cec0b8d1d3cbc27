/*
 * Holds the separator used to split character ids and a shared zero vector.
 */
using UnityEngine;

public class Constants
{
    public const char SEPARATOR = '_';

    public static readonly Vector3 VECTOR_ZERO = new Vector3(0.0f, 0.0f, 0.0f);
}
