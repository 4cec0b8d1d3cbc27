/*
 * Holds a team identifier assigned through Init and a dictionary of character GameObjects keyed by
 * short character ID, next to a serialized Image reference.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class CharacterTopWing : MonoBehaviour
{
	public Dictionary<short, GameObject> character = new Dictionary<short, GameObject>();

	public short teamID { get; private set; }

	public void Init(short teamID)
	{
        this.teamID = teamID; 
	}

	public void Add(short characterID)
	{

	}
	
	public void Remove(INetworkObject networkObject)
	{
	}

	[SerializeField] private Image m_image;

}
