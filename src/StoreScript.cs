/*
 * Declares a component holding only onStorePurchase, an event others can subscribe to.
 */
using UnityEngine;

public class StoreScript : MonoBehaviour {

	public event BasicCallBack onStorePurchase;
}
