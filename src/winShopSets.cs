/*
 * Weekly character-set shop. Opening sends "ShopSets". The reply's first element feeds the
 * countdown, and each later row gives a set's token, price and colours. A buy click checks the
 * price against the player's tokens and asks for confirmation. On Yes, tryBuy sends "ShopSets"
 * with the chosen ID. tryBuyID carries the choice from OnBuy to that confirmation callback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityToolbag;
using Talteno.UI;
using TMPro;

public class winShopSets : WIN<winShopSets> {
	public SetShopButton ItemPrefab;
	public TimeLeftCounter TimeLeft;
	string tryBuyID;
	Dictionary<string, SetShopButton> ShopButtons;
	

    protected override void onFirstOpening () {
        Logger.Log("winShopSets onFirstOpening");
        if (ItemPrefab) {
			ItemPrefab.gameObject.SetActive(false);
        }
        ShowLoading(false);
    }


    protected override void onStartOpening() {
  		Logger.Log("winShopSets OnStartOpening");
		CleanContent();
		ShowLoading(true);
		mServer.Send ("ShopSets");
    }

	public static void SetFromCom(ArrayList d) {
	  	Dispatcher.InvokeAsync(() => {
			Logger.Log("winShopSets FROM COM");
			Instance.SetFrom(d);
  		 });
    }
    
    public void SetFrom(ArrayList D) {
		CleanContent();
		// Each rebuild drops any pending choice, so a confirmation from an older list sends
		// nothing.
		tryBuyID = null;
		ShopButtons = new Dictionary<string, SetShopButton>();
		
		
		int TimeToMonday = (int)D[0];
		Logger.Log("Time to monday: "+TimeToMonday);
		if (TimeLeft != null) {
			TimeLeft.set(TimeToMonday);
		}
		
		for (int i=1; i<D.Count; i++ ) {
			ArrayList D2 = (ArrayList)D[i];
			string ItemToken = (string)D2[0];
			int Price = (int)D2[1];
			ArrayList Colors = (ArrayList)D2[2];

			SetShopButton CI = GameObject.Instantiate(this.ItemPrefab, this.Content) as SetShopButton;
			// The shown price is the formatted number plus the token sprite tag. int1 keeps the
			// raw price for the affordability check in OnBuy.
			CI.set(ItemToken, Utils.i2s(Price) + TokenTag, "");
			CI.SetIcon("Characters/"+ItemToken);
			CI.int1 = Price;
			CI.setColors(Colors);
			CI.OnBuy += this.OnBuy;
			// A price of zero or below marks the set as unavailable.
			CI.Available(Price > 0);
			CI.gameObject.SetActive(true);
			// A token repeated within one reply makes Dictionary.Add throw ArgumentException.
			ShopButtons.Add(ItemToken, CI);
		  
		}
		ShowLoading(false);
		
    }
    
    
    void OnBuy(string ItemID) {
    	Logger.Log("TryBuyItem: "+ItemID);
    	SetShopButton B;
    	// IDs not in the current list are ignored.
    	if (!ShopButtons.TryGetValue(ItemID, out B)) return;
    	// A price equal to the balance is allowed. Only a higher price shows the not-enough-tokens
    	// popup.
    	if (B.int1 > GameData.Currency.tokens) {
    		PopupManager.YouDontHaveEnoughTokens();
    		return;
    	}
    	tryBuyID = ItemID;
    	PopupManager.YesNo(
    		TranslateIT("ShopDoYouWantToBuyThisSet").Replace("{Name}", B.getName()).Replace("{Price}", B.getPrice()),
    		tryBuy,
    		null
    	);
    	
	}
    
    void tryBuy() {
    	if (tryBuyID == null) return;
		CleanContent();
		ShowLoading(true);
    	// Clears the cached avatar data before the purchase request is sent.
    	GameData.characterData.CleanAllAvatarData();
    	mServer.Send ("ShopSets", tryBuyID);
    }
    

    protected override void onClosed() {
    	if (TimeLeft != null) TimeLeft.set(0);
    }

}
