/*
 * Pre-caches Chartboost interstitials for MainMenu and GameLoopEnd on Awake, then on Start shows a
 * MainMenu ad when AppController.chartBoostMainMenu is set, using the GoogleMobileAdsDemoScript on
 * the object named AdMob when none is cached.
 */
using UnityEngine;
using ChartboostSDK;

public class ChartBoostCall : MonoBehaviour {
		// Use this for initialization
		void Awake()
		{
				if(Chartboost.hasInterstitial(CBLocation.MainMenu)==false)
				{
						Chartboost.cacheInterstitial(CBLocation.MainMenu);
				}
				if(Chartboost.hasInterstitial(CBLocation.GameLoopEnd)==false)
				{
						Chartboost.cacheInterstitial(CBLocation.GameLoopEnd);
				}
		}
		void Start () {
		if(AppController.chartBoostMainMenu)
		{
		if(Chartboost.hasInterstitial(CBLocation.MainMenu))
				{
			Chartboost.showInterstitial(CBLocation.MainMenu);
					}else
						{
							GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
						}
		// Cleared whether or not an ad showed, so a later Start skips the ad until the flag is set
		// again.
		AppController.chartBoostMainMenu=false;
		}
		if(Chartboost.hasInterstitial(CBLocation.MainMenu)==false)
		{
			Chartboost.cacheInterstitial(CBLocation.MainMenu);
		}

	}
	
		// Update is called once per frame
		void Update () {
				
		}
		void ShowChartBoostMainMenu()
		{
				if(Chartboost.hasInterstitial(CBLocation.MainMenu))
						{
								Chartboost.showInterstitial(CBLocation.MainMenu);
						}

		}
}
