// stand-ins for the three ad networks' SDKs (Unity Ads, AdColony, Chartboost): no network is
// reached; a network has a video when it was set up with a non-empty id and zone, a show is
// printed, and a watched video is reported through the callback that the game gave
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Advertisements {

	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		internal static string gameId;

		public static void Initialize (string appId) { gameId = appId; }

		public static bool IsReady () { return !string.IsNullOrEmpty(gameId); }

		public static bool IsReady (string zoneId) { return IsReady() && !string.IsNullOrEmpty(zoneId); }

		public static void Show () { Host.Print("ad: unity ads video"); }

		public static void Show (string zoneId, ShowOptions options) {
			Host.Print("ad: unity ads rewarded video " + zoneId);
			if (options.resultCallback != null) options.resultCallback(ShowResult.Finished);
		}
	}
}

public static class AdColony {
	internal static List<string> zones = new List<string>();

	// success, currency name, amount
	public static Action<bool, string, int> OnV4VCResult;

	public static void Configure (string appVersion, string appId, params string[] zoneIds) {
		zones.Clear();
		if (!string.IsNullOrEmpty(appId)) zones.AddRange(zoneIds);
	}

	public static bool IsVideoAvailable (string zoneId) { return !string.IsNullOrEmpty(zoneId) && zones.Contains(zoneId); }

	public static bool IsV4VCAvailable (string zoneId) { return IsVideoAvailable(zoneId); }

	public static void ShowVideoAd (string zoneId) { Host.Print("ad: adcolony video " + zoneId); }

	public static void OfferV4VC (bool showPopup, string zoneId) {
		Host.Print("ad: adcolony rewarded video " + zoneId);
		if (OnV4VCResult != null) OnV4VCResult(true, "coins", 1);
	}
}

namespace ChartboostSDK {

	public class CBLocation {
		public static readonly CBLocation Default = new CBLocation();

		public override string ToString () { return "Default"; }
	}

	public enum CBImpressionError { Internal, NoAdFound }

	public static class Chartboost {
		internal static HashSet<CBLocation> cached = new HashSet<CBLocation>();

#pragma warning disable CS0067 // the game listens to more than a shown ad raises
		public static event Action<CBLocation> didCloseInterstitial, didDisplayInterstitial, didClickInterstitial;
		public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
		public static event Action<CBLocation, int> didCompleteRewardedVideo;
#pragma warning restore CS0067

		public static void showInterstitial (CBLocation location) {
			Host.Print("ad: chartboost interstitial " + location);
			if (didDisplayInterstitial != null) didDisplayInterstitial(location);
		}

		// a rewarded video is there once cached, and is used up when shown
		public static bool hasRewardedVideo (CBLocation location) { return cached.Contains(location); }

		public static void cacheRewardedVideo (CBLocation location) { cached.Add(location); }

		public static void showRewardedVideo (CBLocation location) {
			if (!cached.Remove(location)) return;
			Host.Print("ad: chartboost rewarded video " + location);
			if (didCompleteRewardedVideo != null) didCompleteRewardedVideo(location, 1);
		}
	}
}
