using UnityEngine;

public class InAppPurchasePopUPController : MonoBehaviour {

	public static bool isInAppPurchasePopUPControllerOpen;

	public delegate void FuelPurchaseDone(int fuelTimePurchased);
	public static FuelPurchaseDone onFuelPurchaseDone;

	/// <summary>
	/// The fuel packs' product ids and the minutes each one gives, in the same order.
	/// </summary>
	private string[] fuelPacksIAPIdentifier = new string[] { "88for90", "208for240", "678for600" };
	private int[] fuelPacksMinutes = new int[] { 90, 240, 600 };

	public void Buy90Clicked()
	{
		buyFuel (0);
	}

	public void Buy240Clicked()
	{
		buyFuel (1);
	}

	public void Buy600Clicked()
	{
		buyFuel (2);
	}

	private void buyFuel(int packIndex)
	{
		SFXManager.sfxController.playSmallClickSound ();
		// A refused purchase leaves the popup open, so no failure callback is needed.
		StoreKitPurchaseHandler.onStorePurchaseDone = new StoreKitPurchaseHandler.StorePurchaseDone (onStorePurchaseDone);
		StoreKitPurchaseHandler.onStorePurchaseFailed = null;
		Unity3dStoreKitBinding.BuyProductFromStore (fuelPacksIAPIdentifier [packIndex]);
	}

	public void onStorePurchaseDone(string productID)
	{
		int packIndex = System.Array.IndexOf (fuelPacksIAPIdentifier, productID);
		if (packIndex > -1) {
			SFXManager.sfxController.playEarnedFuelTime ();
			onFuelPurchaseDone (fuelPacksMinutes [packIndex]);
			CloseClicked ();
		}
	}

	public void CloseClicked()
	{
		isInAppPurchasePopUPControllerOpen = false;
		Destroy (gameObject);
	}
}
