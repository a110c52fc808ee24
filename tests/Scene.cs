using System;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a new engine and the game's first state, and builds what its
/// scene would hold.</summary>
public abstract class Scene {
	protected const string Java = "java: com.unity3d.player.UnityPlayer.currentActivity.";

	protected Scene()
	{
		Engine.Reset();
		AppController.chartBoostMainMenu = AppController.IsSound = AppController.music = true;
		AppController.dialogActive = AppController.isEating = AppController.screenClickable = false;
		AppController.gamePlayed = AppController.requiredGames = AppController.flavorSelected = AppController.stickSelected = 0;
	}
	protected static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null)
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent == null ? null : parent.transform;
		o.transform.position = new Vector3(x, y, 0);
		return o;
	}
	/// <summary>A script on a new object with a collider, a sprite renderer and a sound; its
	/// fields are set before it wakes, as a scene's are.</summary>
	protected static T Script<T>(string name, float x = 0, float y = 0, Action<T> set = null, GameObject parent = null) where T : MonoBehaviour, new()
	{
		GameObject o = Obj(name, x, y, parent);
		o.SetActive(false);
		o.AddComponent<Collider2D>();
		o.AddComponent<SpriteRenderer>();
		o.AddComponent<AudioSource>();
		T script = o.AddComponent<T>();
		if (set != null) set(script);
		o.SetActive(true);
		return script;
	}
	/// <summary>Blank placeholder art.</summary>
	protected static Sprite Art()
	{
		return Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f), 100f);
	}
}
