using UnityEngine;

public class QuitGame : MonoBehaviour {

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
			// Clicked fires just after ChangeAgain, so the original sprite is back before the
			// menus are toggled.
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
		// Parent objects are switched off first and then the others are switched on.
		AppController.ButtonsOff(parent,false);
		AppController.ButtonsOff(all,true);
		
	}
}
