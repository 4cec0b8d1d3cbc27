/*
 * Builds the match scoreboard. SetFromArray clears old rows and passes the header entry's room id
 * to the match header. It then makes one PlayerFramePrefab row per player entry, in list order,
 * scaled and coloured for the local player, a friend or an enemy, and fills the local player's
 * summary texts. In the WorldCanvas scene, Start instead fills fillTest sample rows.
 */
using System.Collections;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayersStats : MonoBehaviour {
    public MatchHeader Match_Header;

    /// <summary>
    /// Set in Awake when the active scene is WorldCanvas; Start then replaces the rows with sample
    /// data.
    /// </summary>
    bool FillTest = false;
    /// <summary>
    /// Number of sample rows TestFill creates.
    /// </summary>
    public int fillTest = 10;
    public Transform PlayerFramePrefab;
    public float ScaleNormal = 1.0f;
    public float ScaleMe = 1.0f;
    public Color BGColorNormal = new Color32(13, 13, 13, 230);
    /// <summary>
    /// Background for even row positions; odd positions use BGColorNormal.
    /// </summary>
    public Color BGColorNormal2 = new Color32(13, 13, 13, 230);
    public Color BGColorMe = new Color32(192, 45, 195, 230);
    public Color NickColorMe = new Color32(255, 255, 255, 255);
    public Color NickColorFriend = new Color32(255, 255, 255, 255);
    public Color NickColorEnemy = new Color32(255, 255, 255, 255);
    public Color HPColorMe = new Color32(255, 255, 255, 255);
    public Color HPColorFriend = new Color32(255, 255, 255, 255);
    public Color HPColorEnemy = new Color32(255, 255, 255, 255);
    public TextMeshProUGUI MyKills;
    public TextMeshProUGUI MyDies;
    public TextMeshProUGUI MyCash;
    public TextMeshProUGUI MyPkt;
    public TextMeshProUGUI MyPlace;

    void Awake() {
        if (SceneManager.GetActiveScene().name == "WorldCanvas") {
            FillTest = true;
        }
    }

    void Start() {
        if(FillTest) {
            Clean();
            TestFill();
        }
    }

    void TestFill() {
        Debug.Log("TEST FILL:"+gameObject.name);
        bool isMe = false;
        for (int i = 1; i <= fillTest; i++) {
            // Row 2 acts as the local player, so its highlight colour and ScaleMe show among the
            // sample rows.
            isMe = (i == 2 ? true : false);
            ArrayList adjs = new ArrayList();
            adjs.Add("Ninja"); adjs.Add("Rodrigo"); adjs.Add("Wrestler"); adjs.Add("Gangsta");
            // Random.Range with ints excludes the upper bound, so Count lets every entry be picked.
            int rr = Random.Range(0, adjs.Count);
            string icon = (string)adjs[rr];
            // With fillTest 10, row 1 gets points 1009 and cash 990, and row 10 gets points 1000
            // and cash 900, so cash falls by fillTest per row.
            addRow(i, "Name"+i, 50, "10", "3", (1000+fillTest-i).ToString(), (1000-fillTest*i).ToString(), icon, isMe, false);
        }
    }

    void addRow(int pos , string name, int hp , string kill , string die , string pkt , string cash , string icon= "", bool isMe=false, bool isFriend = false)
    {
        // Rows are parented to this transform, so their order under it follows the order of addRow
        // calls.
        Transform newRow = (Instantiate(PlayerFramePrefab, transform) as Transform);
        // The copy is activated explicitly because the prefab it comes from may be inactive.
        newRow.gameObject.SetActive(true);
        PlayerStat ps = newRow.GetComponent<PlayerStat>();


        if (isMe) {
            newRow.localScale = new Vector3(ScaleMe, ScaleMe, ScaleMe);
        } else
            newRow.localScale = new Vector3(ScaleNormal, ScaleNormal, ScaleNormal);

        Color nc = NickColorEnemy;
        if (isMe)
        {
            nc = NickColorMe;
        } else if(isFriend) {
            nc = NickColorFriend;
        } else {
            nc = NickColorEnemy;
        }

        Color hc = HPColorEnemy;
        if (isMe)
        {
            hc = HPColorMe;
        }else if(isFriend) {
            hc = HPColorFriend;
        } else
        {
            hc = HPColorEnemy;
        }
        // The local player always gets BGColorMe; other rows alternate, with positions 1, 3, 5 on
        // BGColorNormal and 2, 4, 6 on BGColorNormal2.
        ps.Set(name, hp, kill, die, pkt, cash, nc, (isMe ? BGColorMe : (pos % 2 != 0 ? BGColorNormal : BGColorNormal2)), hc, icon);
    }

    public void SetFromArray(ArrayList D , bool playAudio=false)
    {
        
        Clean();

        ArrayList dat;
        // Entry 0 is a header whose first field is a boxed short; unboxing it straight to int
        // would throw, so it is unboxed as short first.
        int chatRoomID = (short)((ArrayList)D[0])[0];

        if (Match_Header != null) {
            Match_Header.Set(chatRoomID);
        }
        int place = 0;
        // Entries after the header are players in ranking order. place counts every entry,
        // including those that get no row, so the place numbers match list position.
        for (int i = 1; i < D.Count; i++) {
            dat = (ArrayList)D[i];
            place++;
            // Each entry holds id, object id, name, then hp, points, kills, deaths and cash, with
            // the last five boxed as short.
            int id = ((int)dat[0]);
            int oid = (int)dat[1];
            string name = (string)dat[2];
            int hp = (short)dat[3];
            int pkt = (short)dat[4];
            int kill = (short)dat[5];
            int die = (short)dat[6];
            int cashATM = (short)dat[7];
            string cash = cashATM.getCash();
            
            // If the object is missing or is not a character, that player gets no row but can
            // still fill the local summary below.
            INetworkCharacterObject netObject = (Singleton<NetworkObjectsManager>.Instance.GetNetworkObject(oid) as INetworkCharacterObject);

            string icon = "";
            if (netObject != null)
            {
                icon = netObject.worldObjectInfo.avatarID;
                // Only the text before the first underscore is kept, so an avatar id of Ninja_2
                // becomes Ninja and PlayerStat loads the IconNinja sprite.
                string[] splits = icon.Split('_');
                icon = splits[0];

                addRow(place, name, hp, kill.ToString(), die.ToString(), pkt.ToString(), cash, icon, netObject.isMe, netObject.isFriend);

            }
            

            if (GameData.isMe(oid))
            {
                if( MyPkt != null)
                    MyPkt.text = pkt.ToString();
                if( MyKills != null)
                    MyKills.text = kill.ToString();
                // The summary shows the raw cash number, not the formatted string used in the row.
                if( MyCash != null)
                    MyCash.text = cashATM.ToString();
                if( MyDies != null)
                    MyDies.text = die.ToString();
                if( MyPlace != null) {
                    // The key comes from the count, so the third entry translates Place3.
                    Utils.TranslateTMP(MyPlace, "Place"+place);
                }
                if(playAudio) {
                    // Places 1 to 3 each have their own announcement, and any place after 3 uses
                    // the laughing clip.
                    AudioID aud = AudioID.None;
                    if(place == 1) 
                        aud = AudioID.UA_First_Place;
                    if(place == 2) 
                        aud = AudioID.UA_Second_Place;
                    if(place == 3) 
                        aud = AudioID.UA_Third_Place;
                    if(place > 3) 
                        aud = AudioID.UA_Hahahahahahahahaha;
                    AudioManager.PlaySFX_Announce(aud);
                }
            }
        }
    }

    /// <summary>
    /// Destroys only active children, so an inactive row template kept under this transform
    /// survives.
    /// </summary>
    protected void Clean()
    {
        foreach (Transform child in transform) {
            if(child.gameObject.activeSelf)
                GameObject.Destroy(child.gameObject);
        }
    }
}
