/*
 * Registers Immersv SDK callbacks on start, then initializes; ShowAd loads the placement's ad
 * after init succeeds, and the ready callback starts it.
 */
using UnityEngine;
using Immersv;

public class ImmersvAds : MonoBehaviour {
	private const string APLICATIONID = "YOUR-APPLICATION-ID";

	private const string PLACEMENTID = "YOUR-PLACEMENT-ID";

	private bool isSDKReady;

	void Start () 
	{
		ImmersvSDK.OnInitSuccess += () =>
		{
			Debug.Log("INIT....");
			isSDKReady = true;
		};
		ImmersvSDK.Ads.OnAdReady += () => {
			ImmersvSDK.Ads.StartAd ();
		};
		ImmersvSDK.Ads.OnAdComplete += (result) => 
			{
				Debug.Log("Complete");
				if (result.BillableCriteriaMet)
				{
					
				}
			};
			ImmersvSDK.Init(APLICATIONID);
	}

	public void ShowAd()
	{
		// Calls made before OnInitSuccess fires are dropped, not queued.
		if(!isSDKReady) return;
		ImmersvSDK.Ads.LoadAd (PLACEMENTID);
	}
}
