using UnityEngine;

public class AppController {
	// The first main menu asks for one ad.
	public static bool chartBoostMainMenu=true;
	public static bool dialogActive,isEating,screenClickable;
	public static bool IsSound=true,music=true;
	public static int gamePlayed,requiredGames,flavorSelected,stickSelected;

	public static void ButtonsOff(GameObject[] objects,bool state)
	{
		for(int i=0;i<objects.Length;i++)
		{
			objects[i].SetActive(state);
		}
	}
	// Lengths are authored on the 720 x 1280 reference screen and scaled to the real one.
	public static float getMWidth(float width)
	{
		return width*Screen.width/720f;
	}
	public static float getMHeight(float height)
	{
		return height*Screen.height/1280f;
	}
	// A screen length back in reference pixels.
	public static float getRWidth(float width)
	{
		return width*720f/Screen.width;
	}
	public static float getRHeight(float height)
	{
		return height*1280f/Screen.height;
	}
}
