// Stand-ins for the AdMob and Heyzap ad plug-ins: they show no ads and say on the console what
// they would show.
using System;

public class AdMob
{
	public static void destroyBanner () { Console.WriteLine ("AdMob: banner closed"); }

	public static void displayInterstital () { Console.WriteLine ("AdMob: interstitial shown"); }
}

public class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;

	public static void start (string publisherId, int flags) { Console.WriteLine ("Heyzap: started for " + publisherId); }
}

public class HZInterstitialAd
{
	public static void show (string tag) { Console.WriteLine ("Heyzap: interstitial shown (" + tag + ")"); }
}
