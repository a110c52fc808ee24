/*
 * Unity tests that build scenes from the shared helpers, tap objects through Engine and assert
 * what the selection scripts do to the shared AppController fields, PlayerPrefs and object
 * visibility. They cover flavours, categories, sticks, page arrows, candy display and toppings.
 * The shared "next" and "dialog" objects start hidden, so any test that expects them to show
 * proves that the tap turned them on.
 */
using UnityEngine;
using Xunit;

public class SelectionTests : Scene {
	GameObject next, dialog;

	/// <summary>
	/// Both objects are made inactive here so each test starts with them hidden.
	/// </summary>
	public SelectionTests()
	{
		next = Obj("next");
		dialog = Obj("dialog");
		next.SetActive(false);
		dialog.SetActive(false);
	}
	// A flavour button at (x, 2) with its lock overlay, and its cane with its own.
	FlavourSelected Flavour(float x, int number, int unlock)
	{
		GameObject cane = Obj("cane " + number);
		Obj("cane lock", parent: cane);
		// The cane has no others to hide unless a test sets otherSugarCane itself. The "lock"
		// child added next is the flavour's only child, so GetChild(0) in the tests is that
		// overlay.
		FlavourSelected flavour = Script<FlavourSelected>("flavour " + number, x, 2, f => { f.flavourNumber = number; f.myUnlockNumber = unlock; f.next = next; f.mySugarCane = cane; f.otherSugarCane = new GameObject[0]; f.dialogBox = dialog; });
		Obj("lock", parent: flavour.gameObject);
		return flavour;
	}

	[Fact]
	public void UnlockedFlavourShowsItsCaneAndNext()
	{
		// Three games played meets this flavour's unlock number of 3, so the flavour counts as
		// unlocked.
		PlayerPrefs.SetInt("GamePlayed", 3);
		GameObject otherCane = Obj("cane 1");
		FlavourSelected flavour = Flavour(2, 2, 3);
		flavour.otherSugarCane = new[] { otherCane };
		Engine.Tap(2, 2);
		Assert.False(flavour.transform.GetChild(0).gameObject.activeSelf || otherCane.activeSelf);
		Assert.True(flavour.mySugarCane.activeSelf && next.activeSelf);
		Assert.Equal(2, AppController.flavorSelected);
		Assert.Contains("sound: flavour 2", Engine.output);
	}

	[Fact]
	public void LockedFlavourOpensTheDialogWithTheGamesStillNeededAndBlocksOtherItems()
	{
		// One game played against an unlock number of 4 gives the expected 4 - 1 = 3 games still
		// needed in the message.
		PlayerPrefs.SetInt("GamePlayed", 1);
		// This is preset to 1 so the later check for 0 shows that tapping a locked flavour resets
		// the selection.
		AppController.flavorSelected = 1;
		Script<GenericText>("text", 9, 9, t => t.bubbleStyle = new GUIStyle(), dialog);
		FlavourSelected locked = Flavour(2, 2, 4);
		// Flavour 1, with unlock number 0, sits at (-2, 2) for the second tap.
		Flavour(-2, 1, 0);
		Engine.Tap(2, 2);
		Assert.True(locked.transform.GetChild(0).gameObject.activeSelf && dialog.activeSelf && AppController.dialogActive);
		Assert.Equal(0, AppController.flavorSelected);
		Assert.False(next.activeSelf);
		Assert.Equal(new[] { "You need to play 3 more\ntimes to Unlock this item." }, Engine.labels);

		// The second flavour is unlocked, but the selection must stay 0 and "next" must stay
		// hidden while the dialog is open.
		Engine.Tap(-2, 2);
		Assert.Equal(0, AppController.flavorSelected);
		Assert.False(next.activeSelf);
	}

	[Fact]
	public void DialogCloseButtonHidesTheDialog()
	{
		dialog.SetActive(true);
		AppController.dialogActive = true;
		Script<DialogQuit>("close", 2, 2, parent: dialog);
		Engine.Tap(2, 2);
		// Time is advanced after the tap, so the hide may happen on a later frame.
		Engine.Run(0.1f);
		Assert.False(dialog.activeSelf);
		Assert.False(AppController.dialogActive);
	}

	[Fact]
	public void UnlockedCategoryShowsItsScrollerAndHidesTheOthers()
	{
		GameObject mine = Obj("mine"), other = Obj("other");
		mine.SetActive(false);
		SelectedParent category = Script<SelectedParent>("category", 2, 2, c => { c.myScroller = mine; c.otherScrolles = new[] { other }; });
		GameObject lock0 = Obj("lock", parent: category.gameObject), lock1 = Obj("chain", parent: category.gameObject);
		Engine.Tap(2, 2);
		// Both the "lock" and "chain" children must be hidden by the tap.
		Assert.False(lock0.activeSelf || lock1.activeSelf);
		Assert.True(mine.activeSelf);
		Assert.False(other.activeSelf);
	}

	[Fact]
	public void UnlockedStickIsPutOnTheCandy()
	{
		SpriteRenderer candyStick = Obj("candy stick").AddComponent<SpriteRenderer>();
		Sprite art = Art();
		StickSelection stick = Script<StickSelection>("stick 6", 2, 2, s => { s.stick = candyStick; s.requiredSrite = art; s.myNumber = 6; });
		Obj("lock", parent: stick.gameObject);
		Obj("chain", parent: stick.gameObject);
		Engine.Tap(2, 2);
		Assert.Same(art, candyStick.sprite);
		Assert.Equal(5, candyStick.sortingOrder);
		Assert.Equal(6, AppController.stickSelected);
	}

	[Fact]
	public void PageArrowShowsAndPlacesItsItemsAndHidesTheOthers()
	{
		GameObject a = Obj("a"), b = Obj("b"), other = Obj("other");
		a.SetActive(false);
		b.SetActive(false);
		// Positions pair with myAll by index, so b gets (1, -1, 0), which is what the y check
		// tests.
		Script<UpDownArrow>("down", 2, 2, u => { u.myAll = new[] { a, b }; u.otherAll = new[] { other }; u.positions = new[] { new Vector3(1, 1, 0), new Vector3(1, -1, 0) }; });
		Engine.Tap(2, 2);
		Assert.True(a.activeSelf && b.activeSelf && !other.activeSelf);
		Assert.Equal(-1, b.transform.localPosition.y);
	}

	[Fact]
	public void CandyShowsTheChosenStickAndFlavour()
	{
		AppController.stickSelected = 6;
		AppController.flavorSelected = 1;
		// Seven stick sprites let stickSelected 6 index sticks[6] directly. Flavour 1 is expected
		// to map to flavours[0], one lower.
		Sprite[] sticks = { Art(), Art(), Art(), Art(), Art(), Art(), Art() }, flavours = { Art(), Art() };
		// No tap is made; the sprites are expected to be set as soon as the scripts are created.
		SelectedThing stick = Script<SelectedThing>("stick", set: t => { t.stick = true; t.spr = sticks; });
		SelectedThing flavour = Script<SelectedThing>("flavour", set: t => t.spr = flavours);
		Assert.Same(sticks[6], stick.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(5, stick.GetComponent<SpriteRenderer>().sortingOrder);
		Assert.Same(flavours[0], flavour.GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void ToppingTapSpawnsACopyAtTheOriginButNotUnderADialog()
	{
		GameObject sprinkles = Obj("sprinkles", 4, 4);
		Script<SelectedTopping>("topping", 2, 2, t => t.requiredTopping = sprinkles);
		Engine.Tap(2, 2);
		// The source sits at (4, 4), yet the clone must appear at the origin.
		Assert.Equal(new Vector3(), GameObject.Find("sprinkles(Clone)").transform.position);
		// While a dialog is open, the second tap must not spawn anything, leaving one clone.
		AppController.dialogActive = true;
		Engine.Tap(2, 2);
		Assert.Single(Engine.objects, o => o.name == "sprinkles(Clone)");
	}
}
