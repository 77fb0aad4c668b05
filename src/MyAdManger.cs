/*
 * Keeps an interstitial ad requested and shows it on demand: after isShow is set, at least 0.8
 * seconds must pass and an ad must be ready, while isShow1 shows as soon as an ad is ready.
 */
using UnityEngine;

public class MyAdManger : MonoBehaviour
{
	public bool isShow;
	public bool isShow1;
	private bool hasCashedAD;
	private float delayTime;
	private float showDelay = 0.8f;
	
	void OnEnable()
	{
		// Enabling the component drops any pending delayed request.
		isShow = false;
	}

    public void ShowBanner(bool isshow)
    {
        if (isshow)
            GoogleMobileAdsPlugin.ShowBannerView();
        else
            GoogleMobileAdsPlugin.HideBannerView();
    }

    public void Update()
    {
        // hasCashedAD stops a new load request from going out every frame, and each show clears it
        // so the next ad gets requested.
        if ((!hasCashedAD) && (!GoogleMobileAdsPlugin.IsInterAdOK()))
        {
            GoogleMobileAdsPlugin.LoadInterAd();
            hasCashedAD = true;
        }
        if (isShow)
        {
            delayTime += Time.deltaTime;
			if(delayTime > showDelay && GoogleMobileAdsPlugin.IsInterAdOK())
			{
            	GoogleMobileAdsPlugin.ShowInterAd();
	            hasCashedAD = false;
				isShow = false;
				delayTime = 0f;
			}
        }
		if(isShow1)
		{
            if (GoogleMobileAdsPlugin.IsInterAdOK())
            {
                GoogleMobileAdsPlugin.ShowInterAd();
                hasCashedAD = false;
                isShow1 = false;
            }
		}
    }
}
