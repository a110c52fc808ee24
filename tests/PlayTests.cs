using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests the play scenes' scripts: pouring and spinning the cane, starting to eat, biting the candy
/// and dragging a topping. Each test builds objects with Scene's helpers, drives frames, fingers
/// and messages through Engine, and checks sprites, active flags, prefs, texture pixels and console
/// lines. Positions are world units, and taps hit a script's 1 x 1 default collider unless the test
/// resizes it.
/// </summary>
public class PlayTests : Scene {
	[Fact]
	public void CaneIsPouredThenSpunByTapsToTheLimit()
	{
		AppController.flavorSelected = 2;
		Sprite[] canes = { Art(), Art() }, frames = { Art(), Art() };
		GameObject pouring = Obj("pouring"), hand = Obj("hand"), next = Obj("next");
		SpriteRenderer spin = Obj("spin").AddComponent<SpriteRenderer>();
		AudioSource spinSound = Obj("spin sound").AddComponent<AudioSource>();
		foreach (GameObject o in new[] { pouring, hand, next, spin.gameObject }) o.SetActive(false);
		SugarCane cane = Script<SugarCane>("cane", 2, 2, c => { c.sugarCanes = canes; c.sprites = frames; c.pouring = pouring; c.hand = hand; c.next = next; c.scalling = spin.gameObject; c.cottonCandySound = spinSound.gameObject; c.limitTouches = 3; c.rotator = true; });
		cane.gameObject.AddComponent<Animator>();
		Engine.Frame();
		// With flavorSelected set to 2 before the first frame, Start is expected to pick canes[1].
		Assert.Same(canes[1], cane.GetComponent<SpriteRenderer>().sprite);

		cane.gameObject.SendMessage("PouringStart");
		Assert.True(pouring.activeSelf && spin.gameObject.activeSelf);
		// 3.1 seconds is about 155 frames, and a single Back trigger is expected in that time.
		Engine.Run(3.1f);
		Assert.Equal(new[] { "Back" }, cane.GetComponent<Animator>().triggers);
		cane.gameObject.SendMessage("PouringEnd");
		Assert.True(spinSound.isPlaying && hand.activeSelf && !pouring.activeSelf);

		// Cleared so that only the lines written by the taps are checked.
		Engine.output.Clear();
		Engine.Tap(2, 2);
		Engine.Tap(2, 2);
		Assert.Same(frames[1], spin.sprite);
		Assert.False(next.activeSelf);
		// The third tap reaches limitTouches 3, so the spin sound is expected to stop, the hand to
		// hide and next to appear.
		Engine.Tap(2, 2);
		Assert.False(spinSound.isPlaying || hand.activeSelf || !next.activeSelf);
		Assert.Equal(new[] { "sound: cane" }, Engine.output);
		// A fourth tap, past the limit, still steps the spin frames, here back to frames[0].
		Engine.Tap(2, 2);
		Assert.Same(frames[0], spin.sprite);
	}

	[Fact]
	public void TapToEatCountsOneGameAndStartsEatingButNotUnderADialog()
	{
		GameObject panel = Obj("tap to eat");
		Script<TapToEat>("tap", parent: panel);
		AppController.dialogActive = true;
		// (5, 5) is far from the script's collider at the origin, so the test expects a tap
		// anywhere on the screen to count.
		Engine.Tap(5, 5);
		Assert.False(AppController.isEating);
		AppController.dialogActive = false;
		Engine.Tap(5, 5);
		// Two taps must count only one game. Once the panel is hidden, its child script is
		// inactive in the hierarchy and gets no Update.
		Engine.Tap(5, 5);
		Assert.Equal(1, PlayerPrefs.GetInt("GamePlayed"));
		Assert.True(AppController.isEating);
		Assert.False(panel.activeSelf);
	}

	// A 200 x 200 opaque candy at the origin, 2 x 2 units, bitten by a 20 x 20 transparent shape.
	static Texture2D Candy(out Eating candy)
	{
		Texture2D texture = new Texture2D(200, 200);
		texture.SetPixels(Enumerable.Repeat(new Color(1, 1, 1, 1), 200 * 200).ToArray());
		candy = Script<Eating>("candy", set: e =>
		{
			e.dummyTexture = new Texture2D(20, 20);
			e.GetComponent<SpriteRenderer>().sprite = Sprite.Create(texture, new Rect(0, 0, 200, 200), new Vector2(0.5f, 0.5f), 100f);
			e.GetComponent<Collider2D>().size = new Vector2(2, 2);
		});
		AppController.isEating = true;
		return texture;
	}

	[Fact]
	public void BiteClearsTheShapeUnderTheTapFromTheCandysOwnCopy()
	{
		Screen.width = 360;
		Screen.height = 720;
		Texture2D original = Candy(out Eating candy);
		// The camera keeps the aspect 0.5625 from Reset, so world (0.3, 0.2) maps to screen (195,
		// 371.25) on the 360 x 720 screen. On the 200-pixel, 2-unit candy centred at the origin
		// that point is pixel (130, 120), and 20 x 20 = 400 pixels are expected cleared.
		Engine.Tap(0.3f, 0.2f);
		Texture2D eaten = candy.GetComponent<SpriteRenderer>().sprite.texture;
		Assert.Equal(400, eaten.GetPixels().Count(p => p.a == 0));
		Assert.Equal(0, eaten.GetPixel(130, 120).a);
		// The bite is expected to go to a new texture; the one passed in stays fully opaque.
		Assert.All(original.GetPixels(), p => Assert.Equal(1, p.a));
		Assert.Contains(Java + "playSound(1)", Engine.output);
	}

	[Fact]
	public void TapBesideTheCandyBitesNothing()
	{
		Candy(out Eating candy);
		// (1.5, 1.5) lies outside the 2 x 2 collider, whose half size is 1.
		Engine.Tap(1.5f, 1.5f);
		Assert.All(candy.GetComponent<SpriteRenderer>().sprite.texture.GetPixels(), p => Assert.Equal(1, p.a));
		Assert.Empty(Engine.output);
	}

	[Fact]
	public void ToppingIsDraggedFromWhereItWasGrabbedUntilTheTouchEnds()
	{
		Application.loadedLevel = 5;
		Drag topping = Script<Drag>("topping", 1, 1, d => d.layer = 1);
		Engine.Finger(TouchPhase.Began, 1.2f, 1.1f);
		Engine.Finger(TouchPhase.Moved, 2.2f, 3.1f);
		// Grabbed at (1.2, 1.1) on a topping at (1, 1), the 0.2, 0.1 offset is kept, so the move
		// to (2.2, 3.1) puts it at (2, 3).
		Assert.Equal(2, topping.transform.position.x, 3);
		Assert.Equal(3, topping.transform.position.y, 3);
		Engine.Finger(TouchPhase.Ended, 2.2f, 3.1f);
		// Once the touch has ended, later moves must not drag the topping.
		Engine.Finger(TouchPhase.Moved, -1, -1);
		Assert.Equal(2, topping.transform.position.x, 3);
	}

	[Fact]
	public void ToppingSurvivesLevelSixAndIsGoneOnOtherLevels()
	{
		Application.loadedLevel = 5;
		Drag topping = Script<Drag>("topping", set: d => d.layer = 1);
		Engine.Frame();
		Application.LoadLevel(6);
		// The level loads at the end of the next frame; the later frames let the scripts react to
		// level 6.
		Engine.Run(0.1f);
		Assert.Contains(topping.gameObject, Engine.objects);
		Application.LoadLevel(3);
		Engine.Run(0.1f);
		Assert.DoesNotContain(topping.gameObject, Engine.objects);
	}
}
