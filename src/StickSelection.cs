/*
 * A stick choice button: on Start it shows two lock overlays until the saved GamePlayed count
 * reaches myUnlockNumber. An unlocked tap plays its sound, sets the shared stick renderer's sprite
 * and sorting order and records myNumber in AppController.stickSelected; a locked tap opens
 * dialogBox instead.
 */
using UnityEngine;

public class StickSelection : MonoBehaviour {

	public SpriteRenderer stick;
	public Sprite requiredSrite;
	public int myNumber;
	public GameObject dialogBox;
	public int myUnlockNumber;
	// Use this for initialization
	void Start () {
		AppController.gamePlayed=PlayerPrefs.GetInt("GamePlayed");
		if(myUnlockNumber>AppController.gamePlayed)
		{
			transform.GetChild(0).gameObject.SetActive(true);
			transform.GetChild(1).gameObject.SetActive(true);
		}
		else
		{
			transform.GetChild(0).gameObject.SetActive(false);
			transform.GetChild(1).gameObject.SetActive(false);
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
			if(myUnlockNumber>AppController.gamePlayed)
			{
				
				dialogBox.SetActive(true);
				AppController.dialogActive=true;
				AppController.requiredGames=myUnlockNumber-AppController.gamePlayed;
				
			}
			else
			{
				if(AppController.IsSound)
				{
					GetComponent<AudioSource>().Play();
				}
				
				// Same threshold SelectedThing uses, so a stick numbered above 5 draws at order 5
				// in both places.
				if(myNumber<=5)
				{
					stick.sortingOrder=0;
				}
				else
				{
					stick.sortingOrder=5;
				}
				stick.sprite=requiredSrite;
				AppController.stickSelected=myNumber;
			}
		}
	}
}
