/*
 * Drives the in-level HUD. It toggles between the main camera and a second camera view, shows or
 * hides the HUD groups to match, and sends menu buttons to scene loads. Two public static flags,
 * ShowSecondCam and DecMusicSound, carry the current view state, and other scripts can read them.
 * Awake resets the view to the main camera, but it does not touch ShowSecondCam, so that flag
 * keeps its value from the previous scene. Scene-change buttons show the loading screen, send
 * "ShowInterstitial" to an ad object, and Invoke the real load four seconds later.
 */
using System;
using UnityEngine;
[Serializable]
public class ButtonManager : MonoBehaviour
{
	public GameObject LoadingScreen;

	public Camera MainCamera;

	public Camera SecondCamera;

	private bool ShowMainCam;

	/// <summary>
	/// Because this is static, every ButtonManager shares it. True means the next SwitchCamera call
	/// opens the second camera.
	/// </summary>
	[NonSerialized]
	public static bool ShowSecondCam = true;

	[NonSerialized]
	public static bool DecMusicSound;

	public Transform MePlayer;

	public GameObject SecondCameraButton;

	public GameObject DisSecondCameraButton;

	public GameObject MCube;

	public GameObject FirstGroupTex;

	public GameObject SecondGroupTex;

	public GameObject JumpingCrouchingTex;

	public GameObject CameraScreen;

	public GameObject IntAds;

	public GameObject IntAdsVideo;

	public GameObject TrainingTimerBG;

	public GameObject Fingers;

	public virtual void Start()
	{
		Debug.Log(Application.loadedLevelName);
	}

	public virtual void Awake()
	{
		// These are looked up by name and replace any Inspector value. Either may come back null
		// when no such object exists in the scene, which the ad calls below check for.
		IntAds = GameObject.Find("IntAds");
		IntAdsVideo = GameObject.Find("IntAdsVideo");
		CameraScreen.SetActive(false);
		SecondCameraButton.SetActive(true);
		DisSecondCameraButton.SetActive(false);
		JumpingCrouchingTex.SetActive(true);
		// The main-camera view starts with the second camera disabled, muted and not animating,
		// and with all HUD texture groups shown.
		SecondCamera.audio.mute = true;
		SecondCamera.animation.active = false;
		DecMusicSound = false;
		MCube.renderer.enabled = false;
		FirstGroupTex.SetActive(true);
		SecondGroupTex.SetActive(true);
		SecondCamera.enabled = false;
		MainCamera.enabled = true;
		if (LoadingScreen)
		{
			LoadingScreen.SetActive(false);
		}
	}

	public virtual void FixedUpdate()
	{
		// This runs every physics step, so MCube's visibility follows the second camera's height
		// even after SwitchCamera has hidden it.
		McubeRender();
	}

	public virtual void DeletePrefes()
	{
		PlayerPrefs.DeleteAll();
		Debug.Log("PlayerPrefs.DeleteAll");
		Debug.Log(PlayerPrefs.GetInt("Upgrade_available_false"));
	}

	public virtual void SwitchCamera()
	{
		// Opening the second camera needs ShowSecondCam true and both pause.GameIsPaused and
		// Joystick.joystickDisabled false. Closing it needs only ShowSecondCam false, so the
		// player can return to the main camera while paused.
		if (ShowSecondCam && !pause.GameIsPaused && !Joystick.joystickDisabled)
		{
			if (TrainingTimerBG)
			{
				TrainingTimerBG.SetActive(false);
			}
			if (Fingers)
			{
				Fingers.SetActive(false);
			}
			MCube.renderer.enabled = false;
			CameraScreen.SetActive(true);
			SecondCameraButton.SetActive(false);
			DisSecondCameraButton.SetActive(true);
			DecMusicSound = true;
			SecondCamera.enabled = true;
			MainCamera.enabled = false;
			ShowMainCam = true;
			ShowSecondCam = false;
			FirstGroupTex.SetActive(false);
			SecondGroupTex.SetActive(false);
			JumpingCrouchingTex.SetActive(false);
			SecondCamera.audio.mute = false;
			SecondCamera.animation.active = true;
			// Fog is thinner in the second camera view (0.0025) than in the main view (0.0035).
			RenderSettings.fogDensity = 0.0025f;
		}
		else if (!ShowSecondCam)
		{
			if (TrainingTimerBG)
			{
				TrainingTimerBG.SetActive(true);
			}
			if (Fingers)
			{
				Fingers.SetActive(true);
			}
			CameraScreen.SetActive(false);
			SecondCameraButton.SetActive(true);
			DisSecondCameraButton.SetActive(false);
			DecMusicSound = false;
			MCube.renderer.enabled = false;
			SecondCamera.enabled = false;
			MainCamera.enabled = true;
			ShowMainCam = false;
			ShowSecondCam = true;
			FirstGroupTex.SetActive(true);
			SecondGroupTex.SetActive(true);
			JumpingCrouchingTex.SetActive(true);
			SecondCamera.audio.mute = true;
			SecondCamera.animation.active = false;
			RenderSettings.fogDensity = 0.0035f;
		}
	}

	public virtual void McubeRender()
	{
		// MCube is shown when the second camera's local y is at least 100. For example, y = 100
		// shows it and y = 99.9 hides it.
		if (!(SecondCamera.transform.localPosition.y < 100))
		{
			MCube.renderer.enabled = true;
		}
		else
		{
			MCube.renderer.enabled = false;
		}
	}

	public virtual void NextMissionButton()
	{
		// The next mission is taken to be the next scene in build order.
		Application.LoadLevel(Application.loadedLevel + 1);
	}

	public virtual void GoMainMenuButton()
	{
		// Nothing happens when LoadingScreen is unassigned. GoMainMenu runs 4 seconds later while
		// the loading screen stays up.
		if (LoadingScreen)
		{
			LoadingScreen.SetActive(true);
			if (IntAdsVideo)
			{
				// The menu and retry buttons message IntAdsVideo, while the stages button and the
				// delayed loaders message IntAds. One navigation can therefore request two
				// interstitials.
				IntAdsVideo.SendMessage("ShowInterstitial");
			}
			Invoke("GoMainMenu", 4);
		}
	}

	public virtual void RetryMissionButton()
	{
		if (LoadingScreen)
		{
			LoadingScreen.SetActive(true);
			if (IntAdsVideo)
			{
				IntAdsVideo.SendMessage("ShowInterstitial");
			}
			Invoke("RetryMission", 4);
		}
	}

	public virtual void GoToStagesButton()
	{
		if (LoadingScreen)
		{
			LoadingScreen.SetActive(true);
			if (IntAds)
			{
				IntAds.SendMessage("ShowInterstitial");
			}
			Invoke("GoToStages", 4);
		}
	}

	public virtual void GoDifficultyScene()
	{
		if (IntAds)
		{
			IntAds.SendMessage("ShowInterstitial");
		}
		Application.LoadLevel("DifficultyChoosen");
	}

	public virtual void GoMainMenu()
	{
		Application.LoadLevel("Main");
		if (IntAds)
		{
			IntAds.SendMessage("ShowInterstitial");
		}
	}

	public virtual void GoToStages()
	{
		Application.LoadLevel("All_Stages");
		if (IntAds)
		{
			IntAds.SendMessage("ShowInterstitial");
		}
	}

	public virtual void RetryMission()
	{
		// Reloading by index resets the scene's objects, but static fields such as ShowSecondCam
		// and Coins.CoinsCount keep their values.
		Application.LoadLevel(Application.loadedLevel);
		if (IntAds)
		{
			IntAds.SendMessage("ShowInterstitial");
		}
	}

	public virtual void Main()
	{
	}
}
