/*
 * Two test behaviours. MyPlayer replaces its armor default of 75 with 95 at Start. Parse builds a
 * three-entry Hashtable and logs the text GameData.Parse returns for a template string containing
 * {Nick}.
 */
using System.Collections;
using UnityEngine;

public class MyPlayer : MonoBehaviour
{
    public int armor = 75;
    public int damage = 25;
    public GameObject gun;

    private void Start()
    {
        this.armor = 95;
    }

    private void Update()
    {
    }
}

public class Parse : MonoBehaviour
{
    private void Start()
    {
        Hashtable variables = new Hashtable();
        variables.Add("Msg", "{Announce_FirstBlood}");
        variables.Add("Time", 2f);
        variables.Add("Nick", "Nomad");

        Logger.Log(GameData.Parse(variables, "<color=#D03B3B>{Nick}: <color=#FFFFFF>Pierwsza KREW !"));
    }

    private void Update()
    {
    }
}
