/*
 * Lets the player drag this object by touch in scene 5, keeping it alive across scene loads but
 * destroying it in any scene other than 5 or 6.
 */
using UnityEngine;

public class Drag : MonoBehaviour {
	bool detected;
	Vector2 offset;
	public LayerMask layer;
	// Use this for initialization
	void Awake () {
		
	}
	void Start()
	{
		DontDestroyOnLoad(gameObject);
	}
	// Update is called once per frame
	void Update () {
		if (Application.loadedLevel!=5 && Application.loadedLevel!=6) { 
				Destroy (gameObject);
		} 
	else if (Application.loadedLevel == 5 ) {
			if (Utility.isTouched ()) {
					if (Utility.getTouched_Phase2D (0) == TouchPhase.Began && GetComponent<Collider2D>() == Physics2D.OverlapPoint(Utility.getPositionVector2(),layer)) {
							// Storing the gap between object and finger stops the object's centre
							// from jumping to the touch point when the drag begins.
							offset = new Vector2 (transform.position.x - Utility.getPositionVector2 ().x, transform.position.y - Utility.getPositionVector2 ().y);
							detected = true;
					}
					if (detected) 
					{
							transform.position = new Vector3 (Utility.getPositionVector2 ().x + offset.x, Utility.getPositionVector2 ().y + offset.y, transform.position.z);
					}
					if (Utility.getTouched_Phase2D (0) == TouchPhase.Ended) {
							detected = false;
					}
			}
	}
	}
}
