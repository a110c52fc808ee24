using UnityEngine;

public class TapToEat : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Utility.isTouched() && !AppController.dialogActive)
		{
			Utility.SoundPoolInitCall(0);
			// A game counts as finished at the first tap to eat, and this count drives every
			// unlock check.
			PlayerPrefs.SetInt("GamePlayed",PlayerPrefs.GetInt("GamePlayed")+1);
			PlayerPrefs.Save();
			AppController.isEating=true;
			// Deactivating the parent stops this Update, so the count goes up only once.
			transform.parent.gameObject.SetActive(false);
		}
	}
}
