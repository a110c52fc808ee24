using System.Linq;
using ChartboostSDK;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests the menu scripts through Scene's helpers. Each test builds the scene's objects, drives
/// frames, taps and keys through Engine, and checks Engine.output (ad shows, Java calls, URLs, quit
/// and level loads) together with AppController flags and PlayerPrefs.
/// </summary>
public class MenuTests : Scene {
	[Fact]
	public void MainMenuShowsOneRequestedAdAndCachesBothPlaces()
	{
		Script<ChartBoostCall>("ads");
		Engine.Frame();
		// The first main-menu script is expected to show the MainMenu ad on its first frame and to
		// leave the GameLoopEnd ad cached for the end of a game.
		Assert.Equal(new[] { "Chartboost interstitial shown: MainMenu" }, Engine.output);
		Assert.True(Chartboost.hasInterstitial(CBLocation.GameLoopEnd));
		// A second main-menu script on a later frame must add no line, so the main-menu ad shows
		// once per run.
		Script<ChartBoostCall>("next main menu");
		Engine.Frame();
		Assert.Single(Engine.output);
	}

	[Fact]
	public void GameEndShowsTheCachedChartboostAd()
	{
		Chartboost.cacheInterstitial(CBLocation.GameLoopEnd);
		Script<ChartBoostEnd>("ads");
		// No frame has run here, so only Awake and OnEnable have been called by Script's
		// SetActive(true), and the cached ad is expected from them.
		Assert.Equal(new[] { "Chartboost interstitial shown: GameLoopEnd" }, Engine.output);
	}

	[Fact]
	public void GameEndFallsBackToAdMobAndCachesForNextTime()
	{
		// The AdMob object is made first because ChartBoostEnd acts as soon as it wakes, with no
		// cached Chartboost ad to show.
		Script<GoogleMobileAdsDemoScript>("AdMob");
		Script<ChartBoostEnd>("ads");
		Assert.Equal("AdMob interstitial shown", Engine.output.Last());
		Assert.True(Chartboost.hasInterstitial(CBLocation.GameLoopEnd));
	}

	[Fact]
	public void SceneSetUpClearsTheLocksAndBackShowsAnAdThenLevelOne()
	{
		Application.loadedLevel = 3;
		AppController.dialogActive = AppController.isEating = true;
		AppController.flavorSelected = 2;
		Chartboost.cacheInterstitial(CBLocation.MainMenu);
		Script<MultirezAll>("multirez");
		Engine.Frame();
		Assert.False(AppController.dialogActive || AppController.isEating);
		Assert.Equal(2, AppController.flavorSelected);
		// 0.5625 is 720 / 1280, the aspect of the camera that Reset makes.
		Assert.Equal(0.5625f, Camera.main.aspect);
		Engine.keys.Add(KeyCode.Escape);
		Engine.Frame();
		// Escape off the main menu is expected to use up the cached MainMenu ad; level 1 then
		// loads at the end of the same frame.
		Assert.Equal(new[] { "Chartboost interstitial shown: MainMenu", "level 1 loaded" }, Engine.output);
	}

	[Fact]
	public void BackIsIgnoredOnTheMainMenu()
	{
		Script<MultirezAll>("multirez", set: m => m.isMainMenu = true);
		Engine.keys.Add(KeyCode.Escape);
		// Escape stays held across several frames, and none of them may write a line.
		Engine.Run(0.1f);
		Assert.Empty(Engine.output);
	}

	[Fact]
	public void QuitPanelButtonPressesThenTogglesThePanels()
	{
		Sprite pressed = Art(), normal = Art();
		GameObject menu = Obj("menu"), panel = Obj("quit panel");
		panel.SetActive(false);
		QuitGame quit = Script<QuitGame>("quit", 2, 2, q => { q.clickedSprite = pressed; q.originalSprite = normal; q.parent = new[] { menu }; q.all = new[] { panel }; });
		Engine.Tap(2, 2);
		Assert.Same(pressed, quit.GetComponent<SpriteRenderer>().sprite);
		// The pressed sprite and pool sound 0 come on the tap itself, before the short run that
		// restores the sprite and swaps the panels.
		Assert.Equal(new[] { Java + "playSound(0)" }, Engine.output);
		Engine.Run(0.1f);
		Assert.Same(normal, quit.GetComponent<SpriteRenderer>().sprite);
		Assert.False(menu.activeSelf);
		Assert.True(panel.activeSelf);
	}

	[Fact]
	public void QuitButtonTogglesThePanelsThenQuits()
	{
		GameObject panel = Obj("quit panel");
		Script<QuitGameEnd>("yes", 2, 2, q => { q.parent = new[] { panel }; q.all = new GameObject[0]; });
		Engine.Tap(2, 2);
		Engine.Run(0.1f);
		Assert.False(panel.activeSelf);
		Assert.Equal("quit", Engine.output.Last());
	}

	[Fact]
	public void RateUsSavesTheRatingAndOpensTheStorePage()
	{
		GameObject panel = Obj("rate panel");
		Script<RateUs>("rate", 2, 2, r => { r.parent = new[] { panel }; r.buttons = new GameObject[0]; });
		Engine.Tap(2, 2);
		Engine.Run(0.1f);
		Assert.Equal(1, PlayerPrefs.GetInt("Rate"));
		// Index 1 is the analytics event and index 2 the store URL that follows it.
		Assert.Equal(Java + "generateGAEvent(UX, touch, RateUs, null)", Engine.output[1]);
		Assert.StartsWith("open URL: market://details?id=", Engine.output[2]);
		Assert.False(panel.activeSelf);
	}

	[Fact]
	public void MoreGamesOpensTheStoreSearchButNotUnderADialog()
	{
		Script<MoreGames>("more", 2, 2);
		AppController.dialogActive = true;
		Engine.Tap(2, 2);
		Assert.Empty(Engine.output);
		AppController.dialogActive = false;
		Engine.Tap(2, 2);
		Assert.Equal(new[] { Java + "generateGAEvent(UX, touch, MoreGames, null)", "open URL: market://search?q=pub:Example+Games+Studio" }, Engine.output);
	}

	[Fact]
	public void SoundIconTurnsSoundOffSilentlyAndOnWithAClick()
	{
		Sound icon = Script<Sound>("sound", 2, 2);
		Engine.Tap(2, 2);
		// Turning sound off is silent because Utility.SoundPoolInitCall plays only while IsSound
		// is true; turning it back on plays pool sound 0.
		Assert.False(AppController.IsSound || icon.GetComponent<Renderer>().enabled);
		Assert.Empty(Engine.output);
		Engine.Tap(2, 2);
		Assert.True(AppController.IsSound && icon.GetComponent<Renderer>().enabled);
		Assert.Equal(new[] { Java + "playSound(0)" }, Engine.output);
	}

	[Fact]
	public void MusicFollowsTheSettingOnEachEnable()
	{
		TotalSound music = Script<TotalSound>("music");
		Assert.True(music.GetComponent<AudioSource>().isPlaying);
		AppController.music = false;
		music.gameObject.SetActive(false);
		// Switching the object off and on runs OnEnable again, which is expected to stop the music
		// now that the setting is false.
		music.gameObject.SetActive(true);
		Assert.False(music.GetComponent<AudioSource>().isPlaying);
	}
}
