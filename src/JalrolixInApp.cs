using UnityEngine;
using Billing;

/// <summary>
/// The coin packs of the shop, bought through the store. The coins are added to TotalCash only
/// when the store says the pack is paid.
/// </summary>
public class JalrolixInApp : MonoBehaviour {

	public void Buy2500InApp(){
		BuyCoins (2500);
	}

	public void Buy5500InApp(){
		BuyCoins (5500);
	}

	public void Buy15500InApp(){
		BuyCoins (15500);
	}

	public void Buy29900InApp(){
		BuyCoins (29900);
	}

	public void Buy51500InApp(){
		BuyCoins (51500);
	}

	void BuyCoins(int coins){
		if (Store.Purchase ("coins" + coins)) {
			PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("TotalCash") + coins);
		}
	}
}
