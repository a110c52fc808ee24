/*
 * On Awake sets this sprite from spr to the chosen stick (index stickSelected) or flavour (index
 * flavorSelected minus 1, so flavour 0 matches nothing), and gives sticks above number 5 sorting
 * order 5 instead of 0.
 */
using UnityEngine;

public class SelectedThing : MonoBehaviour {
	public bool stick;
	public Sprite[] spr;
	// Use this for initialization
	void Awake () {
	
		for(int i=0;i<spr.Length;i++)
		{
			if(stick)
			{
				if(AppController.stickSelected<=5)
				{
					GetComponent<SpriteRenderer>().sortingOrder=0;
				}
				else
				{
					GetComponent<SpriteRenderer>().sortingOrder=5;
				}
				if(i==AppController.stickSelected)
				{
					GetComponent<SpriteRenderer>().sprite=spr[i];
				}
			}
			else
			{if(i+1==AppController.flavorSelected)
				{
					GetComponent<SpriteRenderer>().sprite=spr[i];
				}
			}
		}
	}
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
