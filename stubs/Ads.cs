// Stand-ins for the three ad networks' SDKs (Heyzap, Unity Ads, StartApp): each call is logged and
// no ad is shown. Unity Ads always reports an ad as ready.
using UnityEngine;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public static void start(string publisherId, int options)
		{
			Debug.Log("Heyzap: HeyzapAds.start");
		}
	}

	public static class HZInterstitialAd
	{
		public static void fetch()
		{
			Debug.Log("Heyzap: HZInterstitialAd.fetch");
		}

		public static void show()
		{
			Debug.Log("Heyzap: HZInterstitialAd.show");
		}
	}

	public static class HZVideoAd
	{
		public static void fetch()
		{
			Debug.Log("Heyzap: HZVideoAd.fetch");
		}
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool isReady()
		{
			Debug.Log("Unity Ads: Advertisement.isReady");
			return true;
		}

		public static void Show()
		{
			Debug.Log("Unity Ads: Advertisement.Show");
		}
	}
}

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static void showAd()
		{
			Debug.Log("StartApp: showAd");
		}

		public static void loadAd()
		{
			Debug.Log("StartApp: loadAd");
		}
	}
}
