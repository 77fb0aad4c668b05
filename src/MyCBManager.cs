using UnityEngine;

public class MyCBManager : MonoBehaviour
{
	public bool isShow;
	public bool isShowMoreApp;

	public void Update()
	{
		// Each flag shows its ad once and is cleared.
		if (isShow)
		{
			Chartboost.showInterstitial("Default");
			isShow = false;
		}
		if (isShowMoreApp)
		{
			Chartboost.showMoreApps("Default");
			isShowMoreApp = false;
		}
	}
}
