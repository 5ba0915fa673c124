// Stand-in for the app store's billing service: a purchase answers unpaid and restore finds nothing unless a test says otherwise.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AppStore
{
	// What the player answers at the store's payment sheet; false = cancelled / not paid.
	public static bool ApprovePurchases;
	static readonly List<string> owned = new List<string>();
	static int orders;

	// A product the player bought earlier (on this account), found by a restore.
	public static void AddOwned(string productId) { owned.Add(productId); }

	// The answer (productId, paid, receipt, signature) arrives a frame later.
	public static void Purchase(string productId, Action<string, bool, string, string> onResult)
	{
		bool paid = ApprovePurchases;
		int order = ++orders;
		Debug.Log("AppStore: purchase " + productId + (paid ? " paid" : " not paid"));
		Engine.Later(() => onResult(productId, paid, paid ? "receipt-" + order : "", paid ? "signature-" + order : ""));
	}

	// Re-delivers each owned product as a paid answer, then reports how many there were.
	public static void Restore(Action<string, bool, string, string> onResult, Action<int> onFinished)
	{
		var items = owned.ToArray();
		Engine.Later(() =>
		{
			foreach (var id in items) onResult(id, true, "receipt-" + id, "signature-" + id);
			onFinished(items.Length);
		});
	}

	internal static void Reset() { ApprovePurchases = false; owned.Clear(); orders = 0; }
}
