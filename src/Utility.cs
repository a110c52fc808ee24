using UnityEngine;

public class Utility {
	public static bool isTouched()
	{
		return Input.touchCount>0;
	}
	public static TouchPhase getTouched_Phase2D(int i)
	{
		return Input.GetTouch(i).phase;
	}
	// Touch 0 in world units.
	public static Vector2 getPositionVector2()
	{
		return Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
	}
	// True on the frame a touch begins with this collider topmost under it.
	public static bool isClicked_2D(Collider2D collider)
	{
		return isTouched() && getTouched_Phase2D(0)==TouchPhase.Began && collider!=null && Physics2D.OverlapPoint(getPositionVector2())==collider;
	}
	// Plays pooled sound i on the Android side.
	public static void SoundPoolInitCall(int i)
	{
		if(AppController.IsSound)
		{
			GoogleAnalytics.GAActivity.Call("playSound",i);
		}
	}
}
