// Stand-ins for the ad networks' plug-ins (Vungle, Heyzap, AdColony, AdMob), which cannot be reached
// here. Nothing is ready at start; an ad is ready once fetched, or when a test readies it. Showing
// one uses it up and writes a line naming the network, the kind and the placement.
using System;
using System.Collections.Generic;

public static class Ads {
	// Network and kind, such as "Heyzap video".
	public static readonly HashSet<string> ready = new HashSet<string>();
	public static readonly List<string> shown = new List<string>();

	internal static void Show(string ad, string placement) {
		ready.Remove(ad);
		string line = (ad + " " + placement).Trim();
		shown.Add(line);
		Console.WriteLine("ad: " + line);
	}
}

public static class Vungle {
	public static bool isAdvertAvailable() {
		return Ads.ready.Contains("Vungle incentivized");
	}

	public static void displayIncentivizedAdvert(bool showCloseButton, string placement) {
		Ads.Show("Vungle incentivized", placement);
	}
}

public static class HZIncentivizedAd {
	public static bool isAvailable(string tag) {
		return Ads.ready.Contains("Heyzap rewarded");
	}

	public static void show(string tag) {
		Ads.Show("Heyzap rewarded", tag);
	}
}

public static class HZVideoAd {
	public static bool isAvailable(string tag) {
		return Ads.ready.Contains("Heyzap video");
	}

	public static void show(string tag) {
		Ads.Show("Heyzap video", tag);
	}

	public static void fetch(string tag) {
		Ads.ready.Add("Heyzap video");
		Console.WriteLine("ad fetched: Heyzap video " + tag);
	}
}

public static class HZInterstitialAd {
	public static void show(string tag) {
		Ads.Show("Heyzap interstitial", tag);
	}
}

public static class AdColony {
	public static bool IsVideoAvailable(string zone) {
		return Ads.ready.Contains("AdColony video");
	}

	public static void ShowVideoAd(string zone) {
		Ads.Show("AdColony video", zone);
	}
}

public class AdMob {
	public static readonly AdMob instance = new AdMob();

	public void ShowAd() {
		Ads.Show("AdMob interstitial", "");
	}
}
