// Stand-in for the game's Google Mobile Ads interstitial script. No ad service is reached: a request
// loads one interstitial, and showing prints that the loaded one is shown and uses it up.
using System;

public class GoogleMobileAdsScript
{
	bool loaded;

	public static GoogleMobileAdsScript Instance { get; } = new GoogleMobileAdsScript();

	public void RequestInterstitial()
	{
		loaded = true;
	}

	public void ShowInterstitial()
	{
		if (!loaded)
			return;
		loaded = false;
		Console.WriteLine("Interstitial shown");
	}
}
