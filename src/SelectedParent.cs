/*
 * A category button that, once the saved GamePlayed count reaches myUnlockNumber, plays its sound
 * and swaps its scroller in for the others; before that its first two children show as lock
 * overlays and a tap opens dialogBox with the games still required.
 */
using UnityEngine;

public class SelectedParent : MonoBehaviour {
	public GameObject myScroller;
	public GameObject[] otherScrolles;
	public int myUnlockNumber;
	public GameObject dialogBox;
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
		// Taps do nothing while dialogActive is set, so the lock dialog can't be reopened over
		// itself.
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
				AppController.ButtonsOff(otherScrolles,false);
				myScroller.SetActive(true);
			}
		}
	}
}
