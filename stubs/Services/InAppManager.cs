// Stand-in for the store's billing plug-in: every purchase answers unpaid and nothing is restored.
using System.Collections.Generic;
using UnityEngine;

public class InAppManager : Singleton<InAppManager> {

	// The store's product ids (SKUs), by index.
	public List<string> Products = new List<string> ();

	void Awake () {
		InAppManager.Me = this;
	}

	public void SetInAppInfos () {
		Debug.Log ("[Store] no store prices are available");
	}

	/// <summary>
	/// args.Data is the product's index in Products; anything else is taken as the SKU itself.
	/// </summary>
	public void PurchaseItem (ButtonEventArgs args) {
		string sku = args.Data;
		int index;
		if (int.TryParse (args.Data, out index) && index >= 0 && index < Products.Count) {
			sku = Products [index];
		}

		PopupMessages.Me.InAppProcessMessage (sku, "-");
		Debug.Log ("[Store] purchase of " + sku + " not paid");
		GUtility.Me.OnInAppFail (sku);
		PopupMessages.Me.PurchaseFailMessage ();
	}

	public void RestorePurchase () {
		PopupMessages.Me.RestoreProcessMessage ();
		Debug.Log ("[Store] no purchase to restore");
		PopupMessages.Me.NothingToRestoreMessage ();
	}

}
