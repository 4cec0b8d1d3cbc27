/*
 * Holds a mesh colour for each object, defaulting to blue, plus one static colour set shared by
 * all instances.
 */
using System.Collections.Generic;
using UnityEngine;

public class MeshColour : MonoBehaviour
{
	public static HashSet<Color> savedColours = new HashSet<Color>();

	public Color meshColour = Color.blue;
}
