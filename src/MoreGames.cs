using UnityEngine;

public class MoreGames: MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		// Taps are ignored while dialogActive is set.
		if(!AppController.dialogActive)
		{if(Utility.isClicked_2D(GetComponent<Collider2D>()))
			{
				GoogleAnalytics.GAActivity.Call("generateGAEvent","UX","touch","MoreGames",null);
				Application.OpenURL("market://search?q=pub:Example+Games+Studio");
			}
		}
	}
}
