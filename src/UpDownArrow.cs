using UnityEngine;

public class UpDownArrow : MonoBehaviour {
	public GameObject[] myAll,otherAll;
	public Vector3[] positions;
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
	void Clicked()
	{
	
		AppController.ButtonsOff(myAll,true);
		// positions is indexed in parallel with myAll, so it needs at least as many entries.
		for(int i=0;i<myAll.Length;i++)
		{
			myAll[i].transform.localPosition=positions[i];
		}
		AppController.ButtonsOff(otherAll,false);
	}
}
