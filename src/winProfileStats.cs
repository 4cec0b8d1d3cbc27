/*
 * Shows the player's profile and statistics from a "ProfileStats" request. The reply carries a
 * profile hashtable and a stats hashtable, and each is written into text fields whose names match
 * its keys.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityToolbag;
using TMPro;

public class winProfileStats : WIN<winProfileStats> {
	public Image Icon;


    protected override void onFirstOpening () {
        Logger.Log("winProfileStats onFirstOpening");
        ShowLoading(false);
    }


    protected override void onStartOpening() {
  		Logger.Log("winProfileStats OnStartOpening");
		CleanContent();
		ShowLoading(true);
		mServer.Send ("ProfileStats");  	
    }

	public static void SetFromCom(ArrayList d) {
	  	Dispatcher.InvokeAsync(() => {
				Logger.Log("winProfileStats FROM COM");
  		 		Instance.SetFrom(d);
  		 });
    }
	
	public void SetFrom(ArrayList D) {
		CleanContent();
		Hashtable P = (Hashtable) D[0];
		// The icon is loaded from the raw Favourite value before that value is overwritten with
		// the translated avatar name, so this order matters.
		Utils.LoadImageFromResources(Icon, "Images/Characters/Icon"+P["Favourite"]);
		P["Favourite"] = TranslateIT("AvatarName_"+P["Favourite"]);
		FillData(P);
		
		Hashtable S = (Hashtable) D[1];
		// play_time must arrive as an int. It is turned into display text by Utils.PlayTime before
		// filling.
		S["play_time"] = Utils.PlayTime((int)S["play_time"]);
		FillData(S);
		ShowLoading(false);
		
	}
	
	/// <summary>
	/// Same signature as the base method, so it hides it. Calls inside this class use this version,
	/// which searches the whole window and logs every match.
	/// </summary>
	protected void FillData(System.Collections.Hashtable data) {
		foreach (TextMeshProUGUI T in GetComponentsInChildren<TextMeshProUGUI>()) {
    		if (data.ContainsKey(T.name)) {
    			Logger.Log(T.name + ": "+data[T.name]);
    			T.text = data[T.name].ToString();
    		}
		}
	}
	

	

}
