using Heyzap;

/// <summary>
/// The game's interstitial helper: fetches and shows a Heyzap interstitial.
/// </summary>
public class InterstitialAdShow {

	public static InterstitialAdShow Instance = new InterstitialAdShow();

	public void ShowInterstitial()
	{
		HZInterstitialAd.fetch();
		HZInterstitialAd.show();
	}
}
