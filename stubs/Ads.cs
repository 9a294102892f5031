// Stand-ins for the ad SDKs (not the SDKs): MelrovikAds, AlternateAdCall, Chartboost and the receiver of
// "ShowUnityVideo" on the object UnityAds. Each prints the call and shows nothing; Chartboost's cache makes
// an interstitial ready for its location until it is shown.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PelderixAdSdk
{
	public static class MelrovikAds
	{
		public static void logScreen(string screen)
		{
			Console.WriteLine("Ads: logScreen " + screen);
		}

		public static void destroyBanners()
		{
			Console.WriteLine("Ads: destroyBanners");
		}

		public static void getBanner(string screen, int position, bool show)
		{
			Console.WriteLine("Ads: getBanner " + screen);
		}

		public static void getInterestitial(string screen)
		{
			Console.WriteLine("Ads: getInterestitial " + screen);
		}
	}
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation { name = "Default" };
		public string name;
	}

	public static class Chartboost
	{
		internal static HashSet<CBLocation> cached = new HashSet<CBLocation>();

		public static bool hasInterstitial(CBLocation location)
		{
			return cached.Contains(location);
		}

		public static void cacheInterstitial(CBLocation location)
		{
			Console.WriteLine("Chartboost: cacheInterstitial " + location.name);
			cached.Add(location);
		}

		public static void showInterstitial(CBLocation location)
		{
			Console.WriteLine("Chartboost: showInterstitial " + location.name);
			cached.Remove(location);
		}
	}
}

public static class AlternateAdCall
{
	public static void CallInterstitialAd(string screen)
	{
		Console.WriteLine("Ads: CallInterstitialAd " + screen);
	}
}

public class UnityAdsCaller : MonoBehaviour
{
	void ShowUnityVideo()
	{
		Console.WriteLine("UnityAds: ShowUnityVideo");
	}
}
