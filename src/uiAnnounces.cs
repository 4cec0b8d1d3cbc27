/*
 * Shows a timed announcement. Set or SetFromCom translates the message, shows the text and
 * restarts the timer, and Update hides it once that time has passed.
 */
using System.Collections;
using UnityEngine;
using TMPro;

public class uiAnnounces : uiBase {
    public TextMeshProUGUI Text;
    protected static uiAnnounces _this;
    /// <summary>
    /// How long the text shows, in seconds; each Set replaces it.
    /// </summary>
    protected float sTime = 2;
    protected float tTime = 0;
    protected bool isShow = false;

    /// <summary>
    /// Hides uiBase.Awake, and calling base keeps its WorldCanvas check.
    /// </summary>
    new public void Awake() {
        base.Awake();
        _this = this;
    }
    void Start()
    {
    }

    public static void Set(string msg, float st = 3)
    {
        Utils.TranslateTMP(_this.Text, GameData.Translate(msg));
        _this.Text.gameObject.SetActive(true);
        _this.isShow = true;
        _this.tTime = 0;
        _this.sTime = st;
    }

    public static void SetFromCom(System.Collections.Hashtable d) {
        string msg = (string)d["Msg"];
        msg = GameData.Translate(msg);
        // Time must be a boxed float; a double or int throws when unboxed.
        float time = (float)d["Time"];
        msg = GameData.Parse(d, msg);
        Set(msg, time);
    }

    // UPDATE
    void Update()
    {
        if (!isShow) 
            return;
        
        tTime += Time.deltaTime;

        // With st of 3, the text hides on the first frame after more than 3 seconds; a Set during
        // the display starts the count again.
        if (tTime > sTime)
        {
            Text.gameObject.SetActive(false);
            isShow = false;
            tTime = 0;
        }
    }
}
