/*
 * A quit button: a tap plays sound 0 and shows the pressed sprite, restores it at 0.1 s, and at
 * 0.11 s hides the parent objects, shows the others and quits the application.
 */
using UnityEngine;

public class QuitGameEnd : MonoBehaviour {

	public Sprite clickedSprite, originalSprite;

	public GameObject[] all,parent;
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
		AppController.ButtonsOff(parent,false);
		AppController.ButtonsOff(all,true);
		Application.Quit();
		
	}
}
