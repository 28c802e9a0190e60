// A plain stand-in for the ads wrapper: no ad network is reached; each call only logs the ad it was asked for.
using System.Runtime.CompilerServices;
using UnityEngine;

public static class AdsManager
{
	static void Ask([CallerMemberName] string ad = null) => Debug.Log("AdsManager: " + ad);

	public static void ShowBanner() => Ask();
	public static void HideBanner() => Ask();
	public static void ShowInterstitial() => Ask();
	public static void ShowMediationTestSuit() => Ask();
	public static void Show_Heyzap_Unity_Admob() => Ask();
	public static void Show_Unity_Admob() => Ask();
	public static void Show_Admob_Unity() => Ask();
	public static void Show_Unity_Admob_Heyzap() => Ask();
}
