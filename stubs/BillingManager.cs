// Stand-in for the billing service, which isn't rebuilt here: every purchase answers unpaid and
// nothing is stored.
using UnityEngine;
public class BillingManager {
	public static readonly BillingManager Instance = new BillingManager();
	public void Purchase()
	{
		Debug.Log("BillingManager: not paid");
	}
}
