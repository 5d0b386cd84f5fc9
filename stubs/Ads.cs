// Plain stand-ins for the ad SDKs: no ad is made up; each call writes one line naming the SDK, the call
// and the zone it was given.
using System;

namespace MoreGamers { }

namespace StartApp {
	public static class StartAppWrapper {
		public static void loadAd() => Console.WriteLine("StartApp loadAd");
		public static void showAd() => Console.WriteLine("StartApp showAd");
	}
}

public static class AdColony {
	public static void Configure(string version, string appId, string[] zoneIds) =>
		Console.WriteLine($"AdColony Configure {version} {appId} {string.Join(",", zoneIds)}");
	public static void ShowVideoAd(string zoneId) => Console.WriteLine($"AdColony ShowVideoAd {zoneId}");
}

public static class AppLovin {
	public static void InitializeSdk() => Console.WriteLine("AppLovin InitializeSdk");
	public static void ShowInterstitial() => Console.WriteLine("AppLovin ShowInterstitial");
}

public class MmediaAd {
	public static MmediaAd Instance() => new MmediaAd();
	public void LoadInterstitialAd() => Console.WriteLine("MmediaAd LoadInterstitialAd");
}
