using UnityEngine;

public class StoreManager : MonoBehaviour {

	public event BasicCallBackWithParams onQueryInventorySucceed;

	// The store's answer goes to InAppManager, paid or not.
	public void BuyProduct (string productId) {
		AppStore.Purchase (productId, SingeltonBase<InAppManager>.Instance.PurchaseProductResult);
	}

	// Owned products are delivered again, then the count is reported.
	public void RestoreCompletedTransactions () {
		AppStore.Restore (SingeltonBase<InAppManager>.Instance.PurchaseProductResult, OnRestoreFinished);
	}

	void OnRestoreFinished (int itemsRestored) {
		Debug.Log ("StoreManager: restored " + itemsRestored);
		if (onQueryInventorySucceed != null)
			onQueryInventorySucceed (itemsRestored);
	}
}
