/*
 * Shows the player's match history. Opening clears the list, shows the loader and sends
 * "ProfileHistory". The reply reaches SetFromCom, which defers SetFrom through the dispatcher, and
 * SetFrom builds one item per row.
 */
using System.Collections;
using UnityEngine;
using UnityToolbag;
using TMPro;

public class winProfileHistory : WIN<winProfileHistory> {
	public ProfileHistoryItem ItemPrefab;

    protected override void onFirstOpening () {
        Logger.Log("winProfileHistory onFirstOpening");
        ShowLoading(false);
    }

    protected override void onStartOpening() {
  		Logger.Log("winProfileHistory OnStartOpening");
		CleanContent();
		ShowLoading(true); 	
		mServer.Send ("ProfileHistory");
    }

	public static void SetFromCom(ArrayList d) {
	  	Dispatcher.InvokeAsync(() => {
				Logger.Log("winProfileHistory FROM COM");
  		 		Instance.SetFrom(d);
  		 });
    }
	
	public void SetFrom(ArrayList D) {
		CleanContent();
		foreach (Hashtable D1 in D) {
			
			// Replaces the raw map value with its translation before FillData runs, so the label
			// shows the name, e.g. Map 3 becomes TranslateIT("MapName_3").
			D1["Map"] = TranslateIT ("MapName_"+D1["Map"].ToString());
			
			ProfileHistoryItem CI = GameObject.Instantiate(this.ItemPrefab, this.Content) as ProfileHistoryItem;
			FillData(CI.transform, D1);
			CI.Set(D1);
			CI.gameObject.SetActive(true);
			
		}
		ShowLoading(false);
		
	}
	
}
