using UnityEngine;

public class TotalSound : MonoBehaviour {
	// Use this for initialization
	void Start () {
		

	}
	void OnEnable()
	{
		// Checked on each enable, so re-enabling the object applies the current music setting.
		if(AppController.music)
		{
			GetComponent<AudioSource>().Play();
		}
		else
		{
			GetComponent<AudioSource>().Stop();
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
