using UnityEngine;

/// <summary>
/// The store answers a purchase through this receiver, which hands the product id to the callback
/// that the buying screen set.
/// </summary>
public class StoreKitPurchaseHandler : MonoBehaviour {

	public delegate void StorePurchaseDone(string productID);
	public delegate void StorePurchaseFailed(string productID);

	public static StorePurchaseDone onStorePurchaseDone;
	public static StorePurchaseFailed onStorePurchaseFailed;

	void Awake() {
		DontDestroyOnLoad (gameObject);
	}

	public void purchaseSuccessful(string productID)
	{
		if (onStorePurchaseDone != null) {
			onStorePurchaseDone (productID);
		}
	}

	public void purchaseFailed(string productID)
	{
		if (onStorePurchaseFailed != null) {
			onStorePurchaseFailed (productID);
		}
	}
}
