/*
 * Tests the menu, settings, sound, ads, reset, rating, hover and hint scripts on the fresh launch
 * state that EngineTest sets up for each test. Each test wires a script's public fields to plain
 * named objects and runs one frame so the script's start-up code runs. It then calls the script's
 * methods directly or through SendMessage and checks the loaded scene name, active flags,
 * PlayerPrefs, static flags and the captured log. The helpers DifficultyMenu, Buttons, PauseMenu,
 * Ads and Rating hold the shared wiring. Ad requests and opened store pages show up only as lines
 * in the log, and each timed delay is checked by running just short of it and then just past it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Menus, settings, sound, ads, reset, rating, hover, hints and the how-to-play page.
/// </summary>
public class MenuTests : EngineTest
{
	[Fact]
	public void SplashLoadsMainAfterFourSeconds()
	{
		Add<Splash>("Splash");
		// 3.9 s is 195 frames of 0.02 s, just under the four-second delay, so no load has taken
		// effect yet; the next 0.2 s crosses it.
		Run(3.9f);
		Assert.Equal("", Application.loadedLevelName);
		Run(0.2f);
		Assert.Equal("Main", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(typeof(MoveToSetting), "Setting")]
	[InlineData(typeof(MoveToStages), "All Stages")]
	[InlineData(typeof(MoveToStageOne), "Stage-M1")]
	[InlineData(typeof(MoveToStageTwo), "Stage-M2")]
	[InlineData(typeof(MoveToStageThree), "Stage-M3")]
	[InlineData(typeof(MoveToStageFour), "Stage-M4")]
	public void MenuObjectLoadsItsSceneOnClick(Type script, string scene)
	{
		GameObject menuItem = Obj("MenuItem");
		Add(script, menuItem);
		// The first frame lets the added script start before the click; the second lets the
		// requested load finish, as the scene name changes only after a frame.
		Engine.Frame(0.02f);
		menuItem.SendMessage("OnMouseDown");
		Engine.Frame(0.02f);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	/// <summary>
	/// With ads, the two ad objects are created before the menu so that its start-up, run by the
	/// frame below, can pick up IntAdsVideo (checked in the next test); the same frame hides the
	/// loading screen.
	/// </summary>
	ScenesManagment DifficultyMenu(GameObject loadingScreen, bool withAds)
	{
		if (withAds)
		{
			Add<InterstitialAd>("IntAds");
			Add<InterstitialAd>("IntAdsVideo");
		}
		ScenesManagment menu = Add<ScenesManagment>("Menu");
		menu.LoadingScreen = loadingScreen;
		Engine.Frame(0.02f);
		return menu;
	}

	[Fact]
	public void LevelChoiceShowsLoadingScreenLoadsLevelAndAsksForAnAd()
	{
		GameObject loadingScreen = Obj("LoadingScreen");
		ScenesManagment menu = DifficultyMenu(loadingScreen, true);
		Assert.False(loadingScreen.active);
		Assert.Equal("IntAdsVideo", menu.IntAdsVideo.name);

		// A level choice shows the loading screen and requests an interstitial through IntAds at
		// once, but the scene itself changes only after the next frame.
		menu.GoHardSnow();
		Assert.True(loadingScreen.active);
		Assert.Contains("IntAds: interstitial requested", log.ToString());
		Engine.Frame(0.02f);
		Assert.Equal("HardSnow", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("GoBack", "DifficultyChoosen")]
	[InlineData("GoMainMenu", "Main")]
	[InlineData("GoEasyScenes", "EasyScenes")]
	[InlineData("GoMedScenes", "MedScenes")]
	[InlineData("GoHardScnes", "HardScenes")]
	public void DifficultyMenusLoadWithoutLoadingScreenOrAd(string button, string scene)
	{
		GameObject loadingScreen = Obj("LoadingScreen");
		ScenesManagment menu = DifficultyMenu(loadingScreen, true);
		// SendMessage calls a method by its name, so the InlineData strings must match the menu's
		// method names exactly as spelled.
		menu.gameObject.SendMessage(button);
		Assert.False(loadingScreen.active);
		Engine.Frame(0.02f);
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.DoesNotContain("interstitial", log.ToString());
	}

	[Fact]
	public void EveryLevelButtonLoadsItsLevel()
	{
		foreach (string level in new[] { "EasyJungle", "EasySnow", "EasyDesert", "EasyMilitary", "MedJungle", "MedSnow", "MedDesert", "MedMilitary", "HardJungle", "HardSnow", "HardDesert", "HardMilitary" })
		{
			// A new menu without ad objects is built for each of the twelve levels, and each
			// button name is "Go" plus the scene name.
			DifficultyMenu(Obj("LoadingScreen"), false).gameObject.SendMessage("Go" + level);
			Engine.Frame(0.02f);
			Assert.Equal(level, Application.loadedLevelName);
		}
		Assert.DoesNotContain("interstitial", log.ToString());
	}

	/// <summary>
	/// Without a loading screen, LoadingScreen stays unset, and the test below shows the scene
	/// buttons then do nothing. The second camera carries the AudioSource and Animation that the
	/// camera switch uses.
	/// </summary>
	ButtonManager Buttons(bool withLoadingScreen)
	{
		Add<InterstitialAd>("IntAds");
		Add<InterstitialAd>("IntAdsVideo");
		ButtonManager buttons = Add<ButtonManager>("ButtonManager");
		buttons.MainCamera = Add<Camera>("MainCamera");
		buttons.SecondCamera = Add<Camera>("SecondCamera");
		Add<AudioSource>(buttons.SecondCamera.gameObject);
		Add<Animation>(buttons.SecondCamera.gameObject);
		buttons.MCube = Add<Renderer>("MCube").gameObject;
		buttons.CameraScreen = Obj("CameraScreen");
		buttons.SecondCameraButton = Obj("SecondCameraButton");
		buttons.DisSecondCameraButton = Obj("DisSecondCameraButton");
		buttons.JumpingCrouchingTex = Obj("JumpingCrouchingTex");
		buttons.FirstGroupTex = Obj("FirstGroupTex");
		buttons.SecondGroupTex = Obj("SecondGroupTex");
		if (withLoadingScreen)
			buttons.LoadingScreen = Obj("LoadingScreen");
		// After this start-up frame, the main camera is on, the second camera is off, muted and
		// inactive, and the loading screen is hidden.
		Engine.Frame(0.02f);
		return buttons;
	}

	[Theory]
	[InlineData("GoMainMenuButton", "Main", "IntAdsVideo")]
	[InlineData("RetryMissionButton", "St1-M3", "IntAdsVideo")]
	[InlineData("GoToStagesButton", "All_Stages", "IntAds")]
	public void InGameButtonShowsLoadingScreenAsksForAdAndLoadsFourSecondsLater(string button, string scene, string adObject)
	{
		// A mission scene is loaded first so that Retry has a current scene to reload.
		Load("St1-M3");
		ButtonManager buttons = Buttons(true);
		buttons.gameObject.SendMessage(button);
		Assert.True(buttons.LoadingScreen.active);
		Assert.Contains(adObject + ": interstitial requested", log.ToString());
		Run(3.9f);
		// The manager still exists at 3.9 s; after 4.1 s the delayed load has replaced the scene
		// and the manager is gone.
		Assert.True(buttons);
		Run(0.2f);
		Assert.False(buttons);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void InGameButtonsDoNothingWithoutLoadingScreen()
	{
		Load("St1-M3");
		ButtonManager buttons = Buttons(false);
		buttons.GoMainMenuButton();
		buttons.RetryMissionButton();
		buttons.GoToStagesButton();
		// Five seconds passes the four-second delay, so any pending load would already have
		// happened.
		Run(5);
		Assert.True(buttons);
		Assert.DoesNotContain("interstitial", log.ToString());
	}

	[Fact]
	public void NextMissionLoadsTheNextBuildIndex()
	{
		// Next mission goes to the following scene in build order, here from the last mission of
		// stage one to the first of stage two.
		Load("St1-M9");
		Buttons(true).NextMissionButton();
		Engine.Frame(0.02f);
		Assert.Equal("St2-M1", Application.loadedLevelName);
	}

	[Fact]
	public void DifficultySceneAndDeletePrefes()
	{
		PlayerPrefs.SetInt("Coins", 300);
		ButtonManager buttons = Buttons(true);
		// DeletePrefes clears saved values such as Coins; the difficulty button then asks for an
		// ad before loading.
		buttons.DeletePrefes();
		Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
		buttons.GoDifficultyScene();
		Assert.Contains("IntAds: interstitial requested", log.ToString());
		Engine.Frame(0.02f);
		Assert.Equal("DifficultyChoosen", Application.loadedLevelName);
	}

	[Fact]
	public void CameraSwitchTogglesViewsButtonsSoundAndFog()
	{
		ButtonManager buttons = Buttons(true);
		Assert.True(buttons.MainCamera.enabled);
		Assert.False(buttons.SecondCamera.enabled);
		Assert.True(buttons.SecondCamera.audio.mute);
		Assert.False(buttons.SecondCamera.gameObject.active);
		Assert.False(buttons.LoadingScreen.active);

		// The first switch moves to the second camera: it unmutes that camera's audio, sets
		// DecMusicSound, hides the touch groups and sets fog density 0.0025.
		buttons.SwitchCamera();
		Assert.True(buttons.SecondCamera.enabled && buttons.SecondCamera.gameObject.active);
		Assert.False(buttons.MainCamera.enabled);
		Assert.False(buttons.SecondCamera.audio.mute);
		Assert.True(buttons.CameraScreen.active && buttons.DisSecondCameraButton.active && ButtonManager.DecMusicSound);
		Assert.False(buttons.SecondCameraButton.active || buttons.FirstGroupTex.active || buttons.SecondGroupTex.active || buttons.JumpingCrouchingTex.active);
		Assert.Equal(0.0025f, RenderSettings.fogDensity);

		// The second switch restores the main view and mutes the second camera again, but sets fog
		// density 0.0035 rather than any earlier value.
		buttons.SwitchCamera();
		Assert.True(buttons.MainCamera.enabled && buttons.SecondCameraButton.active && buttons.FirstGroupTex.active);
		Assert.False(buttons.SecondCamera.enabled || buttons.CameraScreen.active || ButtonManager.DecMusicSound);
		Assert.True(buttons.SecondCamera.audio.mute);
		Assert.Equal(0.0035f, RenderSettings.fogDensity);
	}

	[Fact]
	public void CameraSwitchRefusedWhilePausedOrJoystickDisabled()
	{
		ButtonManager buttons = Buttons(true);
		// The switch is refused while the game is paused and again while the joystick is disabled;
		// each flag alone is enough.
		pause.GameIsPaused = true;
		buttons.SwitchCamera();
		Assert.True(buttons.MainCamera.enabled);
		pause.GameIsPaused = false;
		Joystick.joystickDisabled = true;
		buttons.SwitchCamera();
		Assert.True(buttons.MainCamera.enabled);
		Assert.False(buttons.SecondCamera.enabled);
	}

	[Fact]
	public void MCubeShowsFromSecondCameraHeight100()
	{
		ButtonManager buttons = Buttons(true);
		// MCube is checked every frame against the second camera's local height, and the threshold
		// is inclusive: 100 shows it and 99.9 hides it.
		buttons.SecondCamera.transform.localPosition = new Vector3(0, 100, 0);
		Engine.Frame(0.02f);
		Assert.True(buttons.MCube.renderer.enabled);
		buttons.SecondCamera.transform.localPosition = new Vector3(0, 99.9f, 0);
		Engine.Frame(0.02f);
		Assert.False(buttons.MCube.renderer.enabled);
	}

	pause PauseMenu()
	{
		pause menu = Add<pause>("Pause");
		Add<AudioSource>(menu.gameObject);
		menu.Panel = Add<Animation>("PausePanel").gameObject;
		// The panel starts inactive, and Pause plays the first of the two clips.
		menu.Panel.SetActive(false);
		menu.ScopeTarget = Add<GUITexture>("ScopeTarget");
		menu.PauseButton = Obj("PauseButton");
		menu.PausePanelSound = new[] { new AudioClip(), new AudioClip() };
		menu.MyTaxtures = Obj("MyTaxtures");
		menu.CanvasTexturesAndTexts = Obj("CanvasTexturesAndTexts");
		menu.AircameraTex = Obj("AircameraTex");
		menu.JumpingCrouchingTex = Obj("JumpingCrouchingTex");
		Engine.Frame(0.02f);
		return menu;
	}

	[Fact]
	public void PauseFreezesTimeAfterThePanelAndResumeRestoresTheGame()
	{
		pause menu = PauseMenu();
		menu.Pause();
		Assert.True(pause.GameIsPaused);
		Assert.False(ControlMe.canControl);
		Assert.True(menu.Panel.active && menu.Panel.animation.IsPlaying("PauseMenu"));
		Assert.Same(menu.PausePanelSound[0], menu.audio.clip);
		Assert.False(menu.PauseButton.active || menu.CanvasTexturesAndTexts.active || menu.MyTaxtures.active || menu.AircameraTex.active || menu.JumpingCrouchingTex.active);
		// Time scale is still 1 at 0.5 s after Pause and is 0 by 0.7 s, so the freeze waits behind
		// the panel animation.
		Run(0.5f);
		Assert.Equal(1, Time.timeScale);
		Run(0.2f);
		Assert.Equal(0, Time.timeScale);
		Assert.False(menu.ScopeTarget.enabled);

		menu.Resume();
		Assert.Equal(1, Time.timeScale);
		Assert.False(pause.GameIsPaused);
		Assert.True(ControlMe.canControl);
		Assert.True(menu.Panel.animation.IsPlaying("Resume"));
		Assert.True(menu.PauseButton.active && menu.CanvasTexturesAndTexts.active && menu.MyTaxtures.active && menu.AircameraTex.active && menu.JumpingCrouchingTex.active);
		// Resume leaves the scope hidden here because ScopeBuyingDone was never saved (see
		// ResumeShowsTheScopeOnlyWhenBought).
		Assert.False(menu.ScopeTarget.enabled);
		// The panel is hidden between 0.7 s and 0.9 s after Resume.
		Run(0.7f);
		Assert.True(menu.Panel.active);
		Run(0.2f);
		Assert.False(menu.Panel.active);
	}

	[Fact]
	public void QuickResumeOrPauseCallsOffThePendingFreezeOrHide()
	{
		// Uncancelled, the first Pause would freeze time during the 0.4 s run, and the Resume's
		// hide would land 0.3 to 0.5 s into the second pause. The asserts show that neither
		// happens.
		pause menu = PauseMenu();
		menu.Pause();
		Run(0.3f);
		menu.Resume();
		Run(0.4f);
		menu.Pause();
		Run(0.5f);
		Assert.Equal(1, Time.timeScale);
		Assert.True(menu.Panel.active && pause.GameIsPaused);
		Run(0.2f);
		Assert.Equal(0, Time.timeScale);
		Assert.True(menu.Panel.active);
	}

	[Fact]
	public void ResumeShowsTheScopeOnlyWhenBought()
	{
		PlayerPrefs.SetInt("ScopeBuyingDone", 1);
		pause menu = PauseMenu();
		menu.Pause();
		Run(0.7f);
		menu.Resume();
		Assert.True(menu.ScopeTarget.enabled);
	}

	[Fact]
	public void PauseWhilePausedDoesNothing()
	{
		pause menu = PauseMenu();
		menu.Pause();
		// The clip and panel are changed by hand so that a second Pause doing any work would be
		// visible; it returns early.
		menu.audio.clip = null;
		menu.Panel.SetActive(false);
		menu.Pause();
		Assert.Null(menu.audio.clip);
		Assert.False(menu.Panel.active);
	}

	[Fact]
	public void QualityButtonsSetAndSaveTheLevel()
	{
		quality settings = Add<quality>("Quality");
		// The saved value is not the engine level: High saves 1 and sets level 0, Good saves 2 and
		// sets 3, Low saves 3 and sets 1.
		settings.HighQuality();
		Assert.Equal(0, QualitySettings.GetQualityLevel());
		Assert.Equal(1, PlayerPrefs.GetInt("Quality"));
		settings.GoodQuality();
		Assert.Equal(3, QualitySettings.GetQualityLevel());
		Assert.Equal(2, PlayerPrefs.GetInt("Quality"));
		settings.LowQuality();
		Assert.Equal(1, QualitySettings.GetQualityLevel());
		Assert.Equal(3, PlayerPrefs.GetInt("Quality"));
	}

	[Theory]
	[InlineData(1, 0)]
	[InlineData(2, 3)]
	[InlineData(3, 1)]
	public void QualityAwakeRestoresTheSavedChoice(int saved, int level)
	{
		PlayerPrefs.SetInt("Quality", saved);
		// Level 5 is set first so that the expected level can only come from the restored choice.
		QualitySettings.SetQualityLevel(5);
		Add<quality>("Quality");
		Engine.Frame(0.02f);
		Assert.Equal(level, QualitySettings.GetQualityLevel());
	}

	[Fact]
	public void MusicManagerMakesOnePersistentMusicObject()
	{
		// The prefab is tagged GMusic so that later managers can find the playing copy by tag.
		GameObject music = Engine.Prefab("Music");
		music.tag = "GMusic";
		Add<AudioSource>(music);
		Add<MusicManager>("MusicManager").MusicPrefap = music.transform;
		Engine.Frame(0.02f);
		GameObject playing = GameObject.FindWithTag("GMusic");
		Assert.Equal("Music", playing.name);

		// After the load, the copy made before it survives, no second copy is made, and its
		// lowered volume is back at 1 after one frame.
		Load("Main");
		Add<MusicManager>("MusicManager").MusicPrefap = music.transform;
		Add<MusicObj>("MusicObj");
		playing.audio.volume = 0.1f;
		Engine.Frame(0.02f);
		Assert.True(playing);
		Assert.Same(playing, GameObject.FindWithTag("GMusic"));
		Assert.Equal(1, playing.audio.volume);
		Assert.Equal(1, CountActive(music.name));
	}

	[Fact]
	public void MusicControlKeepsTheNewestAndSetsTheListener()
	{
		MusicControl first = Add<MusicControl>("Music");
		Engine.Frame(0.02f);
		Load("Main");
		MusicControl second = Add<MusicControl>("Music");
		// Two frames are needed before the older MusicControl is gone and only the newest remains.
		Engine.Frame(0.02f);
		Engine.Frame(0.02f);
		Assert.False(first);
		Assert.True(second);
		// The argument reads inverted: false pauses the listener and true unpauses it.
		second.muteAllAudio(false);
		Assert.True(AudioListener.pause);
		second.muteAllAudio(true);
		Assert.False(AudioListener.pause);
		second.changeVolAllAudio(0.3f);
		Assert.Equal(0.3f, AudioListener.volume);
	}

	[Fact]
	public void AudioListenerManagerKeepsOnePersistentListener()
	{
		GameObject listener = Engine.Prefab("Audio_Listener");
		listener.tag = "AudioListener";
		Add<AudioListenerManager>("Manager").Audio_Listener = listener.transform;
		Engine.Frame(0.02f);
		Load("Main");
		Add<AudioListenerManager>("Manager").Audio_Listener = listener.transform;
		Engine.Frame(0.02f);
		// Only one listener object is active, although both managers were given the prefab.
		Assert.Equal(1, CountActive("Audio_Listener"));
	}

	[Fact]
	public void SoundPlayerPlaysTheClip()
	{
		SoundPlayer player = Add<SoundPlayer>("Sound");
		Add<AudioSource>(player.gameObject);
		AudioClip click = new AudioClip();
		player.PlaySound(click);
		Assert.Same(click, player.audio.clip);
	}

	AdsManager Ads()
	{
		AdsManager ads = Add<AdsManager>("AdsManager");
		// Both ad prefabs are tagged by their names so the manager can find existing copies.
		ads.IntAds = Engine.Prefab("IntAds");
		ads.IntAds.tag = "IntAds";
		Add<InterstitialAd>(ads.IntAds);
		ads.IntAdsVideo = Engine.Prefab("IntAdsVideo");
		ads.IntAdsVideo.tag = "IntAdsVideo";
		Add<InterstitialAd>(ads.IntAdsVideo);
		Engine.Frame(0.02f);
		return ads;
	}

	[Fact]
	public void AdsManagerMakesPersistentAdObjectsThatReceiveInterstitials()
	{
		Ads();
		// The store page is opened on the first launch of Ads.
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.game", log.ToString());
		Load("DifficultyChoosen");
		Ads();
		// Exactly one OpenURL line appears across both runs, so the second manager after the load
		// neither reopens the page nor duplicates the ad objects.
		Assert.Single(log.ToString().Split('\n'), line => line.StartsWith("OpenURL"));
		Assert.Equal(1, CountActive("IntAds"));
		Assert.Equal(1, CountActive("IntAdsVideo"));
	}

	[Fact]
	public void AdObjectsReceiveTheLevelChoiceInterstitial()
	{
		Ads();
		Load("DifficultyChoosen");
		// The menu has no ad objects of its own, so the logged request comes from the IntAds
		// object kept from before the load.
		DifficultyMenu(Obj("LoadingScreen"), false).GoEasyJungle();
		Assert.Contains("IntAds: interstitial requested", log.ToString());
	}

	[Fact]
	public void DeletPlayerprefsWipesEverySavedKey()
	{
		DeletPlayerprefs reset = Add<DeletPlayerprefs>("Reset");
		Engine.Frame(0.02f);
		PlayerPrefs.SetInt("Coins", 500);
		PlayerPrefs.SetInt("FingerPlayed", 1);
		// Both OnMouseDown and DeletePF wipe every saved key.
		reset.gameObject.SendMessage("OnMouseDown");
		Assert.Equal(0, PlayerPrefs.GetInt("Coins") + PlayerPrefs.GetInt("FingerPlayed"));
		PlayerPrefs.SetInt("BulletsNow", 9);
		reset.DeletePF();
		Assert.Equal(0, PlayerPrefs.GetInt("BulletsNow"));
	}

	RateUpgradeScene Rating(string scene, int allow, int viewed)
	{
		// The scene is loaded before the prefs are set and the script is built, because the
		// prompt's delay depends on the scene.
		Load(scene);
		PlayerPrefs.SetInt("AllowRatingPanel", allow);
		PlayerPrefs.SetInt("ViewRatingPanel", viewed);
		RateUpgradeScene rating = Add<RateUpgradeScene>("Rating");
		rating.RatingPanel = Obj("RatingPanel");
		rating.UpgradingPanel = Obj("UpgradingPanel");
		rating.AllStagesButtons = Obj("AllStagesButtons");
		Engine.Frame(0.02f);
		return rating;
	}

	[Theory]
	[InlineData("Upgrade Scene", 1.8f)]
	[InlineData("All_Stages", 1.3f)]
	public void RatingPromptShowsAfterItsDelayAndHidesThePanels(string scene, float delay)
	{
		// Allow 100 with viewed 0 is the prompting case. In the Upgrade Scene, 1.7 s (85 frames)
		// still shows the panels, and 1.82 s (85 + 6 frames) shows the prompt.
		RateUpgradeScene rating = Rating(scene, 100, 0);
		Run(delay - 0.1f);
		Assert.True(rating.UpgradingPanel.active && rating.AllStagesButtons.active);
		Run(0.12f);
		Assert.True(rating.RatingPanel.active);
		Assert.False(rating.UpgradingPanel.active || rating.AllStagesButtons.active);

		// RateLater hides the prompt and shows the panels again.
		rating.RateLater();
		Assert.False(rating.RatingPanel.active);
		Assert.True(rating.UpgradingPanel.active && rating.AllStagesButtons.active);
	}

	[Theory]
	[InlineData(0, 0)]
	[InlineData(100, 100)]
	public void RatingPromptHiddenUnlessAllowedAndNotYetRated(int allow, int viewed)
	{
		// Either allow 0 or viewed 100 keeps the prompt hidden, even past both delays.
		RateUpgradeScene rating = Rating("Upgrade Scene", allow, viewed);
		Assert.False(rating.RatingPanel.active);
		Run(2);
		Assert.False(rating.RatingPanel.active);
	}

	[Fact]
	public void RateNowSavesTheRatingAndOpensTheStore()
	{
		// RateNow saves ViewRatingPanel as 100, the value that hides the prompt in the test above,
		// and opens the store page.
		Rating("Upgrade Scene", 100, 0).RateNow();
		Assert.Equal(100, PlayerPrefs.GetInt("ViewRatingPanel"));
		Assert.Contains("OpenURL https://store.example/apps/details?id=com.example.tankgame", log.ToString());
	}

	[Fact]
	public void HoverTintsAndResizes()
	{
		GameObject button = Add<ChangeColor>("Button").gameObject;
		Add<Renderer>(button);
		Add<Animation>(button);
		Engine.Frame(0.02f);
		// Enter tints the button grey and plays ResizeUp; exit turns it white and plays
		// ResizeDown.
		button.SendMessage("OnMouseEnter");
		Assert.Equal(Color.grey, button.renderer.material.color);
		Assert.True(button.animation.IsPlaying("ResizeUp"));
		button.SendMessage("OnMouseExit");
		Assert.Equal(Color.white, button.renderer.material.color);
		Assert.True(button.animation.IsPlaying("ResizeDown"));
	}

	[Fact]
	public void FingerHintsPlayOnceInTheFirstMission()
	{
		Load("St1-M1");
		FingersManager hints = Add<FingersManager>("Fingers");
		hints.WalkingFinger = Obj("WalkingFinger");
		hints.RotationFinger = Obj("RotationFinger");
		hints.WalkingFinger.SetActive(false);
		// In the first mission, both fingers are shown within 0.1 s even though WalkingFinger
		// started inactive. They are gone by 10.1 s, and FingerPlayed is saved as 1.
		Run(0.1f);
		Assert.True(hints.WalkingFinger.active && hints.RotationFinger.active);
		Run(10);
		Assert.False(hints.WalkingFinger.active || hints.RotationFinger.active);
		Assert.Equal(1, PlayerPrefs.GetInt("FingerPlayed"));

		Load("St1-M2");
		hints = Add<FingersManager>("Fingers");
		// With FingerPlayed set, the next manager deactivates its own object after one frame.
		Engine.Frame(0.02f);
		Assert.False(hints.gameObject.active);
	}

	[Fact]
	public void FingerHintsAreNotRecordedOutsideTheFirstMission()
	{
		Load("St1-M2");
		Add<FingersManager>("Fingers");
		// Outside St1-M1, nothing is saved, even after 11 s.
		Run(11);
		Assert.Equal(0, PlayerPrefs.GetInt("FingerPlayed"));
	}

	[Fact]
	public void TrainingFingerHintsShowAfterOneSecondAndPlayOnce()
	{
		Load("St1-M1");
		FingersManagerTraining hints = Add<FingersManagerTraining>("Fingers");
		hints.WalkingFinger = Obj("WalkingFinger");
		hints.RotationFinger = Obj("RotationFinger");
		hints.WalkingFinger.SetActive(false);
		hints.RotationFinger.SetActive(false);
		// The training hints wait about one second: hidden at 0.9 s, shown at 1.1 s, hidden again
		// by 10.1 s.
		Run(0.9f);
		Assert.False(hints.WalkingFinger.active);
		Run(0.2f);
		Assert.True(hints.WalkingFinger.active && hints.RotationFinger.active);
		Run(9);
		Assert.False(hints.WalkingFinger.active || hints.RotationFinger.active);
		Assert.Equal(1, PlayerPrefs.GetInt("FingerPlayed"));
	}

	[Fact]
	public void MovementTextureGoesWhenATouchBeginsOnIt()
	{
		MovementTexture hint = Add<MovementTexture>("MovementHint");
		hint.MovementTex = Texture("MovementTex", 0, 0, 100);
		// The texture covers 0 to 100 on each axis, so a touch at x 150 misses and leaves the
		// hint, while one at (50, 50) removes it.
		Input.touches = new[] { Touch(150, 50, TouchPhase.Began) };
		Engine.Frame(0.02f);
		Assert.True(hint);
		Input.touches = new[] { Touch(50, 50, TouchPhase.Began) };
		Engine.Frame(0.02f);
		Assert.False(hint);
	}

	[Fact]
	public void HowToPlayStepsThroughItsArrowsAndLoadsTheUpgradeScene()
	{
		HowToPlay tutorial = Add<HowToPlay>("HowToPlay");
		tutorial.Arrows = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			tutorial.Arrows[i] = Obj("Arrow" + i);
			tutorial.Arrows[i].SetActive(false);
		}
		// The arrows step on a timer: 0 and 1 are shown at 1 s, 2 is shown at 10 s, 9 replaces 8
		// by 44 s, 9 is gone by 49 s, and the Upgrade Scene is loaded by 50.1 s.
		Run(1);
		Assert.True(tutorial.Arrows[0].active && tutorial.Arrows[1].active && !tutorial.Arrows[2].active);
		Run(9);
		Assert.True(tutorial.Arrows[2].active);
		Assert.False(tutorial.Arrows[0].active || tutorial.Arrows[1].active);
		Run(34);
		Assert.True(tutorial.Arrows[9].active);
		Assert.False(tutorial.Arrows[8].active);
		Run(5);
		Assert.False(tutorial.Arrows[9].active);
		Run(1.1f);
		Assert.Equal("Upgrade Scene", Application.loadedLevelName);
	}
}
