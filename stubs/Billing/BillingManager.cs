// Stand-in for the billing service: no store. A purchase answers on a later frame, and it answers
// unpaid; only a test, by setting answerPaid, makes it answer paid.
using System;
using DG.Tweening;
using UnityEngine;

public class BillingManager : MonoBehaviour
{
	public static BillingManager Instance;

	public event Action<string> OnPurchaseSucceeded;
	public bool answerPaid;

	void Awake() { Instance = this; }

	public void Purchase(string sku)
	{
		Debug.Log("Billing: purchase " + sku);
		DOVirtual.DelayedCall(0.1f, () =>
		{
			Debug.Log("Billing: " + sku + (answerPaid ? " paid" : " not paid"));
			if (answerPaid && OnPurchaseSucceeded != null) OnPurchaseSucceeded(sku);
		}, true);
	}
}
