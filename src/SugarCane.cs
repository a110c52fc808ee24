/*
 * Shows the chosen flavour's sugar cane and drives the pour-and-spin step. PouringStart shows the
 * pour and scaling objects and schedules PouringMukao to fire the Animator's Back trigger after 3
 * s; PouringEnd starts the candy sound and sets screenClickable. Each later tap on the rotator
 * advances the spin frame, and the limitTouches-th tap stops the candy sound, clears
 * screenClickable and shows next.
 */
using UnityEngine;

public class SugarCane : MonoBehaviour {


	public GameObject pouring;
	public Sprite[] sugarCanes;
	public GameObject scalling;
	public GameObject hand;
	SpriteRenderer rotateAnim;
	public Sprite[] sprites;
	int frame=0,count;
	public int limitTouches;
	public bool rotator;
	public GameObject next;
	public GameObject cottonCandySound;
	// Use this for initialization
	void Start () {
		rotateAnim=scalling.GetComponent<SpriteRenderer>();
		for(int i=0;i<sugarCanes.Length;i++)
		{if (i+1==AppController.flavorSelected)
			{
			GetComponent<SpriteRenderer>().sprite = sugarCanes[i];
			}
		}
	}
	// Update is called once per frame
	void Update () {
		if(Utility.isClicked_2D(GetComponent<Collider2D>()) && AppController.screenClickable && rotator)
		{
			count++;
			if(count>=limitTouches)
			{
				cottonCandySound.GetComponent<AudioSource>().Stop();
				if(AppController.IsSound)
				{
				GetComponent<AudioSource>().Play();
				}
				AppController.screenClickable=false;
				hand.SetActive(false);
				next.SetActive(true);
			}
			rotateAnim.sprite = sprites [frame];
			// frame wraps to 0 after the last sprite, so with 4 sprites it runs 0, 1, 2, 3, 0.
			if (frame < sprites.Length - 1) {
				frame++;
			}
			else
			{
				frame=0;
			}
		}
	}
	void PouringStart()
	{
		Debug.Log("Called");
		Invoke("PouringMukao",3);
		scalling.SetActive(true);
		pouring.SetActive(true);
		if(AppController.IsSound)
		{
			GetComponent<AudioSource>().Play();
		}
	}
	void PouringMukao()
	{
		GetComponent<Animator>().SetTrigger("Back");
	}
	void PouringEnd()
	{
		if(AppController.IsSound)
		{
			cottonCandySound.GetComponent<AudioSource>().Play();
		}

		AppController.screenClickable=true;
		hand.SetActive(true);
		pouring.SetActive(false);
		GetComponent<AudioSource>().Stop();
		
	}
}
