/*
 * A purchase button shown only while ads are on: Start hides it if ads are disabled, and the
 * OnAdsDisabled event hides it later.
 */
using UnityEngine;

public class PurchaseButton : MonoBehaviour {

	void Start(){
		gameObject.SetActive(!AdmobManager.Instance.isAdvertsDisabled);
	}

	void OnEnable(){
		ManagerGoogle.OnAdsDisabled += DisableButton;
	}
	
	void OnDisable(){
		ManagerGoogle.OnAdsDisabled -= DisableButton;
	}
	
	public void Action(){
		BillingManager.Instance.Purchase("admob");
	}

	private void DisableButton(){
		gameObject.SetActive(false);
	}
}
