/*
 * Shows the GameLoopEnd Chartboost interstitial as soon as the object wakes; if none is cached it
 * requests one for later and shows the AdMob object's interstitial instead.
 */
using UnityEngine;
using ChartboostSDK;

public class ChartBoostEnd : MonoBehaviour {
		void Awake ()
		{
				if(Chartboost.hasInterstitial(CBLocation.GameLoopEnd))
						{
								Chartboost.showInterstitial(CBLocation.GameLoopEnd);
						}else
						{
						Chartboost.cacheInterstitial(CBLocation.GameLoopEnd);
						Debug.Log("Cb Pangay GameLoopEnd FailOver");
						GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
						}
		}
		// Use this for initialization
		void Start () {
				
		}
	
		// Update is called once per frame
		void Update () {
				
		}
}
