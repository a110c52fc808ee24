/*
 * A flavour button: on Start it shows lock overlays on itself and its sugar cane until the saved
 * GamePlayed count reaches myUnlockNumber, and a tap shows its sugar cane while hiding the others.
 * A locked tap opens dialogBox and records how many more games are needed; an unlocked one records
 * flavourNumber and reveals next.
 */
using UnityEngine;

public class FlavourSelected : MonoBehaviour {
	public int myUnlockNumber;
	public int flavourNumber;
	public GameObject next;	
	public GameObject[] otherSugarCane;
	public GameObject mySugarCane;
	public GameObject dialogBox;
	// Use this for initialization
	void Start () {
		AppController.gamePlayed=PlayerPrefs.GetInt("GamePlayed");
		if(myUnlockNumber>AppController.gamePlayed)
		{
			transform.GetChild(0).gameObject.SetActive(true);
			mySugarCane.transform.GetChild(0).gameObject.SetActive(true);
		}
		else
		{
			transform.GetChild(0).gameObject.SetActive(false);
			mySugarCane.transform.GetChild(0).gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Utility.isClicked_2D(GetComponent<Collider2D>()))
		{
			Clicked();
		}
	}
	public void Clicked()
	{
		if(!AppController.dialogActive)
		{
			AppController.ButtonsOff(otherSugarCane,false);
			mySugarCane.SetActive(true);
			if(myUnlockNumber>AppController.gamePlayed)
			{
				
					dialogBox.SetActive(true);
					AppController.dialogActive=true;
					// With unlock number 5 and 2 games played, requiredGames becomes 3, the number
					// GenericText shows.
					AppController.requiredGames=myUnlockNumber-AppController.gamePlayed;
					AppController.flavorSelected=0;
					next.SetActive(false);
				
			}
			else
			{
				if(AppController.IsSound)
				{
					GetComponent<AudioSource>().Play();
				}
				
				AppController.flavorSelected=flavourNumber;
				next.SetActive(true);
			}
		}
	}
}
