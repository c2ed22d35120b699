// Stand-in for the mobile ad service, as the game calls it through GoogleMobileAdsScript: no ads are
// fetched; each call is printed and kept in calls, so that a test can read what was requested and shown.
using System;
using System.Collections.Generic;

public static class GoogleMobileAdsScript {

	public class Ad {
		public string kind;
		public bool destroyed;

		public void Show() { Record(kind + " shown"); }
		public void Destroy() { destroyed = true; Record(kind + " destroyed"); }
	}

	public static List<string> calls = new List<string>();
	public static Ad bannerView;
	public static Ad interstitial;

	static void Record(string call) {
		calls.Add(call);
		Console.WriteLine("ad: " + call);
	}

	public static void RequestBanner() {
		bannerView = new Ad { kind = "banner" };
		Record("banner requested");
	}

	public static void RequestInterstitial() {
		interstitial = new Ad { kind = "interstitial" };
		Record("interstitial requested");
	}

	public static void ShowInterstitial() {
		if (interstitial != null && !interstitial.destroyed) interstitial.Show();
	}
}
