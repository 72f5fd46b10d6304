// Billing stand-in for the StoreKit binding: a frame later it answers unpaid; only a test may set answersPaid.
using System;
using System.Collections;
using UnityEngine;

public static class Unity3dStoreKitBinding
{
	public static bool answersPaid;

	public static void BuyProductFromStore (string productId)
	{
		StoreKitPurchaseHandler receiver = UnityEngine.Object.FindObjectOfType<StoreKitPurchaseHandler> ();
		receiver.StartCoroutine (answer (receiver, productId));
	}

	static IEnumerator answer (StoreKitPurchaseHandler receiver, string productId)
	{
		yield return null;
		if (answersPaid) {
			Console.WriteLine ("store: " + productId + " paid");
			receiver.purchaseSuccessful (productId);
		} else {
			Console.WriteLine ("store: " + productId + " not paid; the billing stand-in takes no payment");
			receiver.purchaseFailed (productId);
		}
	}
}
