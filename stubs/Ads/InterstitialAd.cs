// Stand-in for the ad network (not a real ad service): an interstitial ad that loads at once,
// with no network, and prints that it was shown.
using System;

namespace Ads
{
	public class InterstitialAd
	{
		bool loaded;

		public void Load()
		{
			loaded = true;
		}

		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			Console.WriteLine("Interstitial ad shown");
		}
	}
}
