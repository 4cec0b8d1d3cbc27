/*
 * A kill feed. SetFromCom turns the killer and victim network ids into character objects. addRow
 * fills MsgTemp with their names and hex colours, using the highlight colours for the local
 * player, then adds a uiKillingRow that removes itself later. In the WorldCanvas scene, Update
 * adds random rows.
 */
using System.Collections;
using UnityEngine;
using TMPro;
using System;

public class uiKilling : uiBase {
    protected static uiKilling _this;
    public Transform RowPrefab;
    /// <summary>
    /// addRow replaces the placeholders, and c2hex turns each colour into a hex tag such as
    /// &lt;color=#C02DC3&gt;.
    /// </summary>
    public string MsgTemp = "<color={ColorKiller}>{Killer} <sprite=1> <color={ColorLoser}>{Loser}";
    public Color Killer = new Color32(255, 255, 255, 230);
    public Color KillerMe = new Color32(192, 45, 195, 230);
    public Color Loser = new Color32(208, 59, 59, 230);
    public Color LoserMe = new Color32(208, 59, 59, 230);
    private float tTime = 0;
    private float rTime = 1;

    new public void Awake() {
        base.Awake();
        _this = this;
        // The template is hidden, so Clean, which destroys only active children, does not remove
        // it.
        RowPrefab.gameObject.SetActive(false);
    }
    /// <summary>
    /// Hides uiBase.Start but calls it, so Clean and TestFill still run in the test scene.
    /// </summary>
    new void Start()
    {
        base.Start();
    }

    void Update()
    {
        if(FillTest) {
            tTime+=Time.deltaTime;
            if (tTime > rTime)
            {
                RandFill();
                // The first sample row comes after 1 second, and later ones come every 0.5 to 2
                // seconds at random.
                rTime = UnityEngine.Random.Range(0.5f, 2);
                tTime = 0;
            }
        }
    }

    void addRow(bool isMeKiller, bool isMeLoser, string killer, string loser)
    {
        uiKillingRow d = Inst<uiKillingRow>(RowPrefab);
        string _rt = MsgTemp;
        _rt = _rt.Replace("{Killer}", killer);
        _rt = _rt.Replace("{Loser}", loser);
        _rt = _rt.Replace("{ColorKiller}", c2hex(isMeKiller ? KillerMe : Killer));
        _rt = _rt.Replace("{ColorLoser}", c2hex(isMeLoser ? LoserMe : Loser));
        d.Set(_rt);
    }

    public static void SetFromCom(ArrayList d)
    {
        int id1 = (int)d[0];
        int id2 = (int)d[1];

        INetworkCharacterObject killer = (Singleton<NetworkObjectsManager>.Instance.GetNetworkObject(id1) as INetworkCharacterObject);
        INetworkCharacterObject loser = (Singleton<NetworkObjectsManager>.Instance.GetNetworkObject(id2) as INetworkCharacterObject);

        // If either id is missing or not a character, the kill is not shown.
        if (killer == null || loser == null)
            return;
        
        string killer_name = killer.worldObjectInfo.userName;
        string loser_name = loser.worldObjectInfo.userName;

        bool isMeKiller = GameData.isMe(id1);
        bool isMeLoser = GameData.isMe(id2);

        // Goes through the static instance because this method is static.
        _this.addRow(isMeKiller, isMeLoser, killer_name, loser_name);
    }
    

    protected void RandFill()
    {
        bool isMeKiller = false;
        bool isMeLoser = false;
        
        // Integer Random.Range leaves out 5, so each side has a 1 in 4 chance; the loser is marked
        // local only when the killer is not.
        isMeKiller = (UnityEngine.Random.Range(1, 5) == 1 ? true : false);
        isMeLoser = (UnityEngine.Random.Range(1, 5) == 1 && !isMeKiller ? true : false);
        addRow(isMeKiller, isMeLoser, "Killer "+UnityEngine.Random.Range(1, 100), "Loser "+UnityEngine.Random.Range(1, 100));
    }

    protected override void Clean()
    {
        // Clears the children of the static instance's transform.
        foreach (Transform child in _this.transform) {
            if(child.gameObject.activeSelf)
                GameObject.Destroy(child.gameObject);
        }
    }
}
