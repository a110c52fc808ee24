using UnityEngine;

public class SelectedTopping : MonoBehaviour {
	public GameObject requiredTopping;
	// Use this for initialization
	void Start () {
	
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
		// The sound plays even while a dialog is open; only the spawn is blocked.
		if(AppController.IsSound)
		{GetComponent<AudioSource>().Play();
		}
		if(!AppController.dialogActive)
		{
			// Each tap spawns a new topping at the world origin.
			Instantiate(requiredTopping,new Vector3(0,0,0),transform.rotation);
		}
	}
}
