using UnityEngine;

public class InAppHandler : MonoBehaviour {

	// Product ids by index: 0 episode 2, 1 episode 3, 2-8 coin packs, 9-11 discounted packs, 12 special offer, 13 episode 4, 14 all episodes.
	static readonly string[] products = { "stunlock", "st.epi3", "stcoins1000", "stcoins3000", "stcoins6000", "stcoins12000", "stcoins30000", "stcoins80000", "stcoins200000",
		"stcoinsd5000", "stcoinsd15000", "stcoinsd30000", "st.dis.2000coins", "st.epi2", "st.allepi" };
	// Coins in the packs at indices 2-8.
	static readonly int[] coinPacks = { 1000, 3000, 6000, 12000, 30000, 80000, 200000 };

	public void onIAP (int productIndex) {
		Debug.Log ("InAppHandler: buy " + products [productIndex]);
		SingeltonBase<StoreManager>.Instance.BuyProduct (products [productIndex]);
	}

	// Buys the smallest pack that covers coinsNeeded (the largest when none does).
	public void RelevantInAppCall (int coinsNeeded) {
		int pack = 0;
		while (pack < coinPacks.Length - 1 && coinPacks [pack] < coinsNeeded)
			pack++;
		onIAP (pack + 2);
	}
}
