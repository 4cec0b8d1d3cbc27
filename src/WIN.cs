/*
 * Base class for UI windows that load their contents from the master server. Instance finds the
 * scene's single T on first use and caches it. Init wires the open and close events to the
 * overridable hooks, hides the loading indicator and caches the server client, then calls
 * onFirstOpening once. Subclasses send a request when opening and rebuild Content when the reply
 * arrives, using CleanContent and FillData.
 */
using System.Collections;
using UnityEngine;
using Talteno.UI;
using TMPro;

public class WIN<T> : UIOpenableElement where T : UIOpenableElement {
		private static T _this;
	    public static T Instance {
	        get {
	            // Unity's null check is also true for a destroyed object, so a destroyed window is
	            // looked up again; Instance stays null if the scene holds no T.
	            if (_this == null) {
	                _this = (T) FindObjectOfType(typeof(T));
	            }
	            return _this;
	        }
	    }
  	public Transform Content;
  	public Transform Loading;
    
    /// <summary>
    /// Static fields of a generic class exist once per constructed type, so each window type caches
    /// its own client on its first Init.
    /// </summary>
    protected static uJalveviaClient mServer;
    protected static string TokenTag = "<sprite name=\"Token\">";
    
    public void ShowLoading(bool s) {
    	if (Loading == null) return;
    	Loading.gameObject.SetActive(s);
    }
    
    protected override void Init () {
		OnStartOpening += this.onStartOpening;
		OnClosed += this.onClosed;
		OnOpened += this.onOpened;
		ShowLoading(false);
		if (mServer == null) {
			mServer = NetworkClientManager.Instance.servers[ServerType.Master].uTC;
		}
		onFirstOpening();
    }
    
    
    protected virtual void onFirstOpening() {
    	
    }
    
    protected virtual void onStartOpening() {
    	
    }
    
    protected virtual void onOpened() {
    	
    }
    
    protected virtual void onClosed() {
    	
    }
	

    
    
	protected void CleanContent() {
		if (Content == null) return;
		// Only active children are destroyed, so an inactive template kept under Content survives;
		// Destroy takes effect at the end of the frame.
		foreach(Transform child in Content){
		    if (child.gameObject.activeSelf)
			GameObject.Destroy(child.gameObject);
		}
	}
	
	public string TranslateIT(string k) {
		return GameData.TranslateIT(k);
	}
	
	public void Popup(string msg) {
		PopupManager.Info(msg, null);
	}



	protected void FillData(System.Collections.Hashtable data) {
		FillData(transform, data);
	}
	/// <summary>
	/// Matches each TextMeshProUGUI under a by GameObject name, e.g. a text named "Map" gets
	/// data["Map"].ToString(); texts without a key keep their text.
	/// </summary>
	protected void FillData(Transform a, System.Collections.Hashtable data) {
		
		foreach (TextMeshProUGUI T in a.GetComponentsInChildren<TextMeshProUGUI>()) {
    		if (data.ContainsKey(T.name)) {
    			T.text = data[T.name].ToString();
    		}
		}
	}
}
