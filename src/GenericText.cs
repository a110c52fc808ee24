/*
 * Draws the unlock message, rebuilt each frame from AppController.requiredGames, as an
 * immediate-mode GUI label whose position and font size pass through AppController.getMWidth and
 * getMHeight.
 */
using UnityEngine;

public class GenericText : MonoBehaviour {
		public GUIStyle bubbleStyle;
		public int fontSize;
		public Vector2 ScorePos;
		string _bubbleTxt;
		Vector3 rectPosition;
		void Awake()
		{
				
		}	
		// Use this for initialization
		void Start () {
				
		}
	
		// Update is called once per frame
		void Update () {
				// Rebuilding in Update means a changed requiredGames appears on the next GUI pass.
				_bubbleTxt="You need to play "+AppController.requiredGames +" more\ntimes to Unlock this item.";
				
		}
	
		void OnGUI()
		{
				rectPosition=Camera.main.WorldToScreenPoint(gameObject.transform.position);
				bubbleStyle.fontSize=Mathf.FloorToInt(AppController.getMWidth(fontSize));
				GUI.Label(new Rect(AppController.getMWidth(ScorePos.x),AppController.getMHeight(ScorePos.y),0,0),_bubbleTxt,bubbleStyle);
				
		}
}
