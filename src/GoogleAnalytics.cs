using UnityEngine;

public class GoogleAnalytics {
	// The game's Android activity: it sends the analytics events and plays the sound pool.
	public static AndroidJavaObject GAActivity=new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
}
