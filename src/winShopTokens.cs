/*
 * Sells token packs through Unity Purchasing. Opening sends "ShopTokens". The reply goes to
 * Prepare, which parses one TokensItem per row, registers each as a product and initializes
 * purchasing with this window as listener. OnInitialized then builds a button per available
 * product with the store's localized price. A click starts a purchase. ProcessPurchase forwards
 * the receipt data as "ShopTokensVerify", and the server's answer arrives in ServerVerify, which
 * shows the result popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;
using UnityToolbag;
using Talteno.UI;

public class winShopTokens : WIN<winShopTokens>, IStoreListener  {
	public ShopButton TokensItemPrefab;

	/// <summary>
	/// Filled by Prepare and read by OnInitialized to map a product ID to its token count.
	/// ShopButtons supplies the item names shown in popups.
	/// </summary>
	Dictionary<string, TokensItem> TokensItems;
	Dictionary<string, ShopButton> ShopButtons;

	/// <summary>
	/// Static, so the store connection outlives a single window instance. IsInitialized requires
	/// both fields to be set.
	/// </summary>
	private static IStoreController m_StoreController;          // The Unity Purchasing system.
	private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

	[System.Serializable]
	public class Receipt {
	    public string Store;
	    public string TransactionID;
	    public string Payload;
	}	

	[System.Serializable]
    public class GooglePayload {
        public string json;
        public string signature;
    }


    protected override void onFirstOpening () {
        Logger.Log("winShopTokens onFirstOpening");
        if (TokensItemPrefab) {
	        TokensItemPrefab.gameObject.SetActive(false);
        }
        ShowLoading(false);
    }

    protected override void onStartOpening() {
  		Logger.Log("winShopTokens OnStartOpening");
		CleanContent();
		mServer.Send ("ShopTokens");
		ShowLoading(true);
    }

    public void Prepare(ArrayList d) {
		CleanContent();
		TokensItems = new Dictionary<string, TokensItem>();
		ShopButtons = new Dictionary<string, ShopButton>();
		ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		foreach(object D in d) {
			TokensItem TI = TokensItem.get((ArrayList)D);
			// An ItemID repeated within one reply makes Add throw ArgumentException.
			TokensItems.Add(TI.ItemID, TI);
			builder.AddProduct(TI.ItemID , (ProductType)TI.ProductType);
		}	
		UnityPurchasing.Initialize(this, builder);
    }

	public static void SetFromCom(ArrayList d) {
	  	Dispatcher.InvokeAsync(() => {
			// This only logs. The call below still runs on the same reference.
			if (WIN<winShopTokens>.Instance == null) {
				Logger.Log(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>> winShopTokens == NULL");
			}
			WIN<winShopTokens>.Instance.Prepare(d);
  		 });
    }

	
	

    
    bool IsInitialized() {
    	return (m_StoreController != null && m_StoreExtensionProvider != null);
    }

    // IStoreListener
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions) {
        Logger.Log("OnInitialized: PASS");
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
		CleanContent();
		ShopButtons = new Dictionary<string, ShopButton>();
		foreach (var item in m_StoreController.products.all) {
			// Only products the store reports as available to purchase get a button.
			if (item != null && item.availableToPurchase == true) {
				
				string Price = item.metadata.localizedPriceString;
				string ItemID = item.definition.id;
				TokensItem TI;
				if (!TokensItems.TryGetValue(ItemID, out TI)) return;
			
			
				ShopButton CI = GameObject.Instantiate(this.TokensItemPrefab, this.Content) as ShopButton;
				// Each button shows the product ID, the store's localized price and the formatted
				// token count.
				CI.set(TI.ItemID, Price, Utils.i2s(TI.Tokeny));
				CI.OnBuy += this.OnBuy;
				CI.gameObject.SetActive(true);
				ShopButtons.Add(TI.ItemID, CI);
			}			
		}
		ShowLoading(false);
    }

	public void ShowErrorPopup() {
		ShowErrorPopup("");
	}

    public void ShowErrorPopup(string ItemID) {
		string ItemName = "";
		ShopButton B;
		if (WIN<winShopTokens>.Instance.ShopButtons.TryGetValue(ItemID, out B)) {
			ItemName = B.Name.text;
		}
		// If a button matches the ID, its name fills {ItemName} in "ShopItemBuyedError". An empty
		// or unknown ID falls back to the generic "ShopError".
		PopupManager.Info(GameData.TranslateIT(ItemName == ""? "ShopError" : "ShopItemBuyedError").Replace("{ItemName}", ItemName), null);
    }
    

    public void OnInitializeFailed(InitializationFailureReason error) {
        Logger.Log("OnInitializeFailed InitializationFailureReason:" + error);
		ShowLoading(false);
		ShowErrorPopup();
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason) {
        Logger.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
		ShowLoading(false);
		ShowErrorPopup(product.definition.storeSpecificId);
    }



    void OnBuy(string ItemID) {
    	Logger.Log("TryBuyItem: "+ItemID);
    	// A purchase starts only when both store objects are set and the product exists and is
    	// available. Every other case shows the generic error popup.
    	if (IsInitialized()) {
			Product product = m_StoreController.products.WithID(ItemID);
			if (product != null && product.availableToPurchase) {
				Logger.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
				m_StoreController.InitiatePurchase(product);
			} else {
				Logger.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
				ShowErrorPopup();
			}
    	} else {
    		Logger.Log("BuyProductID FAIL. Not initialized.");
    		ShowErrorPopup();
    	}
	}


    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args) {
        
        Logger.Log("BRAWO !!! ItemBuyed:" + args.purchasedProduct.definition.id);
        Receipt R = JsonUtility.FromJson<Receipt>(args.purchasedProduct.receipt);
        Logger.Log("Store:" + R.Store);
        Logger.Log("TransactionID:" + R.TransactionID);
        Logger.Log("Payload:" + R.Payload);
        
        string Signature = "signature123";
        string json = "json321";
        // A Google Play payload is itself JSON holding json and signature, and these two values
        // are forwarded. For other stores the preset strings above are sent.
        if (R.Store == "GooglePlay") {
			GooglePayload GP = JsonUtility.FromJson<GooglePayload> (R.Payload);
			Logger.Log ("Google.signature: "+GP.signature);
			Logger.Log ("Google.json: "+GP.json);
			Signature = GP.signature;
			json = GP.json;
        }
        
        ShowLoading(true);
        mServer.Send ("ShopTokensVerify", args.purchasedProduct.definition.id, Signature, json);
        
        
        // Returning Complete tells Unity Purchasing the transaction is finished, so it is not
        // delivered again, even though server verification is still pending.
        return PurchaseProcessingResult.Complete;
    }
    
    public static void ServerVerify(ArrayList d) {
		// d[0] is the product ID and d[1] the verification result. Both are read before
		// dispatching. The popup's {ItemName} stays empty when no button matches the ID.
		string ItemID = (string)d[0];
		bool Status = (bool)d[1];
		Dispatcher.InvokeAsync(() => {
			Logger.Log("ServerVerify: "+ItemID);
			WIN<winShopTokens>.Instance.ShowLoading(false);
			
			string ItemName = "";
			ShopButton B;
			if (WIN<winShopTokens>.Instance.ShopButtons.TryGetValue(ItemID, out B)) {
				ItemName = B.Name.text;
			}
			PopupManager.Info(GameData.TranslateIT(Status? "ShopItemBuyedOK": "ShopItemBuyedError").Replace("{ItemName}", ItemName), null);
		});
    }
    
    
    

}
