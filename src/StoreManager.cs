using UnityEngine;

public class StoreManager : MonoBehaviour {

	public event BasicCallBackWithParams onQueryInventorySucceed;

	public void RestoreCompletedTransactions () {
	}
}
