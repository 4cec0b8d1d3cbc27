/*
 * A feed row that sets its message and destroys itself DestroyAfter seconds after Start.
 */
using UnityEngine;
using TMPro;

public class uiKillingRow : MonoBehaviour {
    public TextMeshProUGUI Msg;
    public float DestroyAfter = 3;

    void Start()
    {
        Destroy(gameObject, DestroyAfter);
    }

    public void Set(string msg)
    {
        Msg.text = msg;
    }
}
