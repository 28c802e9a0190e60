/*
 * Exposes banner, interstitial and mediation test suite actions as public methods, each forwarding
 * to one static AdsManager call.
 */
using UnityEngine;

public class Demo : MonoBehaviour {
	private void Start () {
	}

	private void Update () {
	}

	public void ShowBanner () {
		AdsManager.ShowBanner ();
	}

	public void HideBanner () {
		AdsManager.HideBanner ();
	}

	public void ShowInterstitial () {
		AdsManager.ShowInterstitial ();
	}

	public void ShowTestSuit () {
		AdsManager.ShowMediationTestSuit ();
	}
}
