// Stand-in for the ad service, which isn't rebuilt here: it shows no ad and logs the request.
using UnityEngine;
public class ADSManager {
	public static readonly ADSManager Instance = new ADSManager();
	public void ShowIntersential()
	{
		Debug.Log("ADSManager: interstitial asked for, no ad shown");
	}
}
