// Stand-in for the ConsoliAds ad service: it shows no ad and prints each call with its placement,
// so a run shows where an ad would be.
using UnityEngine;

public class ConsoliAds
{
	public static readonly ConsoliAds Instance = new ConsoliAds();

	public void ShowBanner(int placement) => Debug.Log("Ads: banner " + placement);
	public void HideBanner() => Debug.Log("Ads: hide banner");
	public void ShowInterstitial(int placement) => Debug.Log("Ads: interstitial " + placement);
	public void ShowRewardedVideo(int placement) => Debug.Log("Ads: rewarded video " + placement);
}
