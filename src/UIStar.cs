/*
 * Star image whose owned flag is an alias for the active state it inherits from
 * ImageActiveInactive.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIStar : ImageActiveInactive
{
    public bool owned { get => active; set => active = value; }
}
