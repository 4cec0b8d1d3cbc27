/*
 * Shows a ranking for the scope "Global" or "Local". The request is sent on opening, on each scope
 * button click, and when the countdown completes. lastSend remembers the last scope so a timed
 * refresh repeats the same view. A reply holds a header row followed by one row per ranked player.
 */
using System.Collections;
using UnityEngine;
using UnityToolbag;
using TMPro;

public class winProfileRanking : WIN<winProfileRanking> {
	public ProfileRankingItem ItemPrefab;
	public TimeLeftCounter TimeToNextUpdate;
	public SelectableButton GlobalButton;
	public SelectableButton LocalButton;
	public ProfileRankingItem Player;



    protected override void onFirstOpening () {
        Logger.Log("winProfileStats onFirstOpening");
        ItemPrefab.gameObject.SetActive(false);
        ShowLoading(false);
        GlobalButton.setText(TranslateIT("RankingGlobal"));
        LocalButton.setText(TranslateIT("RankingLocal"));
        GlobalButton.s1 = "Global";
        LocalButton.s1 = "Local";
        GlobalButton.OnClick += this.OnClick;
        LocalButton.OnClick += this.OnClick;
        // When the countdown ends, the last scope requested is fetched again.
        TimeToNextUpdate.OnComplete += this.SendLastSend;
    }
    
    void SendLastSend() {
    	Send(lastSend);
    }
    
	protected override void onClosed() {
    	CleanContent();
    }
    
    void OnClick(SelectableButton sb) {
    	Send(sb.s1);
    }
    
    
    /// <summary>
    /// Starts as "Global" to match the request sent on opening.
    /// </summary>
    string lastSend = "Global";

    protected override void onStartOpening() {
  		Logger.Log("winProfileStats OnStartOpening");
        Send ("Global");
    }

	public static void SetFromCom(ArrayList d) {
	  	Dispatcher.InvokeAsync(() => {
  		 		Instance.SetFrom(d);
  		 });
    }
	
	public void SetFrom(ArrayList D) {
		CleanContent();
		// Header indexes: 0 scope, 1 local label, 2 next-update value for the countdown, 3 own
		// place, 4 own score, 5 own name, 6 own UID. A different type in any slot throws
		// InvalidCastException.
		ArrayList H = (ArrayList) D[0];
		
		string Type = (string) H[0];
		string Local = (string) H[1];
		int NextUpdate = (int) H[2];
		int MyPlace = (int) H[3];
		int MyScore = (int) H[4];
		string MyName = (string) H[5];
		int MyUID = (int) H[6];
		
		LocalButton.setText(TranslateIT("RankingLocal") + "(" + Local + ")");
		// The highlighted button follows the scope named in the reply, not the one requested.
		GlobalButton.selected = (Type == "Global");
		LocalButton.selected = (Type == "Local");

		if (Player != null) {
			Player.Set(MyPlace, MyUID, MyName, MyScore);
		}
		
		if (TimeToNextUpdate != null) {
			TimeToNextUpdate.set(NextUpdate);
		}
		
		// Starts at 1 because D[0] is the header. Each row holds place, UID, name and score.
		for (int i=1; i<D.Count; i++ ) {
			ArrayList H1 = (ArrayList) D[i];
			int Place = (int) H1[0];
			int UID = (int) H1[1];
			string UserName = (string) H1[2];
			int Score = (int) H1[3];
			bool isMe = GameData.isMyUID(UID);
			ProfileRankingItem CI = GameObject.Instantiate(this.ItemPrefab, this.Content) as ProfileRankingItem;
			CI.Set(Place, UID, UserName, Score);
			CI.gameObject.SetActive(true);
		}
		ShowLoading(false);
		
	}
	
	

	/// <summary>
	/// Clears the list and shows the loader before the request, and records the scope so a timed
	/// refresh repeats it.
	/// </summary>
	void Send(string t) {
		CleanContent();
		ShowLoading(true);
		lastSend = t;
		mServer.Send ("ProfileRanking", t);
	}


    public void FillTest() {
		for (int i=0;i<10;i++) {
			int p = i+1;
			bool isMe = p == 3;
			ProfileRankingItem CI = GameObject.Instantiate(this.ItemPrefab, this.Content) as ProfileRankingItem;
			
			CI.Name.text = "GenName"+p;
			CI.Position.text = p + ".";
			foreach (Transform t in CI.isMe) {
				t.gameObject.SetActive(isMe);
			}
			
			// PlaceColors[i] colours place p = i+1. With three colours, places 1–3 are tinted and
			// places from 4 on hide their icon.
			if (CI.PlaceColors.Length >= p) {
				CI.PlaceIcon.color = CI.PlaceColors[i];
				CI.Position.color = CI.PlaceColors[i];
			} else {
				CI.PlaceIcon.gameObject.SetActive(false);
			}
			CI.gameObject.SetActive(true);
		}
	}    
	
}
