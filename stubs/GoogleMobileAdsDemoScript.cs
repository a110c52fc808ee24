// Stand-in for the AdMob script that the scene's "AdMob" object carries: showing an interstitial
// is written to the console.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour {
	public void ShowInterstitial()
	{
		Engine.Out("AdMob interstitial shown");
	}
}
