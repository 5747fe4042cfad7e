// Stand-in for the ad service: there is no ad network here, so ShowAds only logs that an ad is shown.
public static class UtilityAds
{
	public static void ShowAds() => UnityEngine.Debug.Log("Ad shown");
}
