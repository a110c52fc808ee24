// Stand-in for the Chartboost SDK: interstitial ads by location. A cached ad can be shown once,
// then it is gone until it is cached again; showing one is written to the console.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK {

	public enum CBLocation { MainMenu, GameLoopEnd }

	public static class Chartboost {
		internal static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

		public static bool hasInterstitial(CBLocation location) { return cached.Contains(location); }
		public static void cacheInterstitial(CBLocation location) { cached.Add(location); }
		public static void showInterstitial(CBLocation location)
		{
			if (cached.Remove(location)) Engine.Out("Chartboost interstitial shown: " + location);
		}
	}
}
