/*
 * A sound toggle whose renderer is visible exactly when AppController.IsSound is on; each tap
 * flips the flag and visibility, playing sound 0 only when turning sound on.
 */
using UnityEngine;

public class Sound : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(AppController.IsSound)
		{
			GetComponent<Renderer>().enabled=true;
		}
		else
		{GetComponent<Renderer>().enabled=false;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{if(Utility.isClicked_2D(GetComponent<Collider2D>()))
		{
			if(AppController.IsSound)
			{
				GetComponent<Renderer>().enabled=false;
				AppController.IsSound=false;
				
			}
			else
			{
				AppController.IsSound=true;
				Utility.SoundPoolInitCall(0);
				GetComponent<Renderer>().enabled=true;
				
			}
			
		}
	}
}
