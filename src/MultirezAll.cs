/*
 * Resets the shared AppController state whenever a scene starts and fixes the camera to a 9:16
 * aspect; in scenes 0 and 2 it also clears the chosen flavour and stick. Outside the main menu,
 * Escape shows a MainMenu interstitial, or the AdMob one when none is cached, then loads scene 1.
 */
using UnityEngine;

public class MultirezAll : MonoBehaviour {
	public bool isMainMenu;
	// Use this for initialization
	void Start () {
		AppController.screenClickable=false;
		if(Application.loadedLevel==2 || Application.loadedLevel==0)
		{
			AppController.flavorSelected=0;
			AppController.stickSelected=0;
		}
		AppController.isEating=false;
		AppController.requiredGames=0;
		AppController.dialogActive=false;
		Camera.main.aspect=0.5625f;
	}
	// Update is called once per frame
	void Update () {
	if(Input.GetKey(KeyCode.Escape) && !AppController.dialogActive && !isMainMenu)
		{
			if(ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.MainMenu)){
				ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.MainMenu);
			}else{
				ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.MainMenu);
				Debug.Log("Cb Pangay MainMenu failover");
				GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();}
			Application.LoadLevel(1);
	}
	}
}
