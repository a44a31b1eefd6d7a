// Stand-in for the ConsoliAds ad network: plain; it prints each request and keeps whether the banner shows.
using UnityEngine;

public class ConsoliAds
{
	public static readonly ConsoliAds Instance = new ConsoliAds();
	public bool bannerShowing;

	public void ShowAd(int sceneIndex) { Debug.Log("ConsoliAds: interstitial for scene " + sceneIndex); }
	public void ShowBanner() { bannerShowing = true; Debug.Log("ConsoliAds: banner shown"); }
	public void HideBanner() { bannerShowing = false; Debug.Log("ConsoliAds: banner hidden"); }
}
