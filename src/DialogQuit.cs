/*
 * Closes a dialog: a tap swaps in the pressed sprite, restores it after 0.1 s, and at 0.11 s
 * clears AppController.dialogActive and deactivates the parent object.
 */
using UnityEngine;

public class DialogQuit : MonoBehaviour {

	public Sprite clickedSprite,originalSprite;	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Utility.isClicked_2D(GetComponent<Collider2D>()))
		{
			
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
		AppController.dialogActive=false;
		transform.parent.gameObject.SetActive(false);

	}
}
