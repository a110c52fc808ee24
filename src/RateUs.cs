/*
 * A rate button: a tap plays sound 0 and flashes the pressed sprite, and at 0.11 s Clicked stores
 * Rate as 1 in PlayerPrefs, logs an analytics event, opens the store page, shows buttons and hides
 * parent.
 */
using UnityEngine;

public class RateUs : MonoBehaviour {
	public GameObject[] parent,buttons;
	public Sprite clickedSprite,originalSprite;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Utility.isClicked_2D(GetComponent<Collider2D>()))
		{
			Utility.SoundPoolInitCall(0);
			GetComponent<SpriteRenderer>().sprite=clickedSprite;
			Invoke("Clicked",0.11f);
			Invoke("ChangeAgain",0.1f);
		}
	}
	void ChangeAgain()
	{
		GetComponent<SpriteRenderer>().sprite=originalSprite;
	}
	void Clicked()
	{
		PlayerPrefs.SetInt("Rate",1);
		PlayerPrefs.Save();
		GoogleAnalytics.GAActivity.Call("generateGAEvent","UX","touch","RateUs",null);
		Application.OpenURL("market://details?id=com.mellatec.cottoncandymakertwo");
		AppController.ButtonsOff(buttons,true);

		AppController.ButtonsOff(parent,false);
	}
}
