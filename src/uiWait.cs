/*
 * A countdown panel. Set stores an end time ms milliseconds from now and shows the translated key.
 * Update writes the time left each frame, then hides the panel once that end time has passed.
 */
using System;
using System.Collections;
using UnityEngine;
using TMPro;

public class uiWait : uiBase
{
    public TextMeshProUGUI Desc;
    public TextMeshProUGUI Time;
    protected static uiWait _this;
    protected DateTime DT;
    protected string tKey = "";
    protected bool isShow = false;

    new public void Awake()
    {
        base.Awake();
        _this = this;
    }
    // Use this for initialization
    void Start()
    {
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "WorldCanvas")
        {
            uiWait.Set("RespawnWait", 5 * 1000);
        }

        // While inactive the panel gets no Update calls; the next Set activates it again.
        gameObject.SetActive(false);
    }

    // PUBLIC
    public static void Set(string key, int ms)
    {
        // Uses local wall-clock time, so 5000 ms ends five seconds from now.
        _this.DT = DateTime.Now.AddMilliseconds(ms);
        _this.tKey = key;
        _this.isShow = true;
        _this.Desc.text = GameData.TranslateIT(key);
        _this.gameObject.SetActive(true);
    }

    public static void SetFromCom(ArrayList d)
    {
        string key = (string)d[0];
        // ms must be a boxed int; any other type throws when unboxed.
        int ms = (int)d[1];
        Set(key, ms);
    }

    // UPDATE
    void Update()
    {
        if (!isShow) 
            return;
        // Once the end time has passed, the text is cleared and the panel turns itself off until
        // the next Set.
        if(DT < DateTime.Now) {
            isShow = false;
            Time.text = "";
            gameObject.SetActive(false);
            return;
        }
        string _t = Utils.WaitTime(DT);
        Time.text = _t;
    }
}
