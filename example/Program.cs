// Plays mission St1-M1 through the game's scripts: builds the scene from code as the scene file
// would, runs frames, touches the move pad, delivers two rocket hits to the tank, and prints what
// the scripts did.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the game's scripts with no renderer. It loads the mission scene first and applies that
/// load with a zero-length frame. It must come first because a load removes every root object that
/// is neither a prefab nor kept, so anything built earlier would vanish. It then wires each
/// script's public fields by hand, using small helpers that create tagged objects and touch pads.
/// One frame follows so every component wakes and starts. Input is fed by replacing Input.touches
/// between frames, rocket hits go in by SendMessage, and results are read back from fields, UI
/// texts, Coins.CoinsCount and PlayerPrefs.
/// </summary>
static class Program
{
	static GameObject Obj(string name, string tag = "Untagged")
	{
		return new GameObject(name) { tag = tag };
	}

	/// <summary>
	/// Makes a fresh object per call, so two calls with one name give two separate objects.
	/// </summary>
	static T Add<T>(string name) where T : Component, new()
	{
		return Obj(name).AddComponent<T>();
	}

	/// <summary>
	/// Places a 200×200 pad with its lower-left corner at (x, 0) in screen pixels. The move pad at
	/// x 0 spans 0..200 with its centre at (100, 100), so a touch at (100, 150) reads as position
	/// (0, 0.5). The rotate pad at 400 does not contain that touch.
	/// </summary>
	static Joystick Pad(string name, float x)
	{
		Joystick pad = Add<Joystick>(name);
		pad.GetComponent<GUITexture>().pixelInset = new Rect(x, 0, 200, 200);
		return pad;
	}

	static void Run(float seconds)
	{
		// Frames are 0.02 s each, with the count rounded: Run(2) runs 100 frames and Run(4) runs
		// 200, and each frame also makes one physics step.
		for (int frame = 0; frame < Math.Round(seconds / 0.02f); frame++)
			Engine.Frame(0.02f);
	}

	static void Main()
	{
		Application.LoadLevel("St1-M1");
		// Applies the pending load now, while the scene is still empty; left for later, the load
		// would remove the objects built below at the end of their first frame.
		Engine.Frame(0);
		// Saved before the first real frame, which is when the scripts wake and start.
		PlayerPrefs.SetInt("Coins", 200);

		Obj("Music", "GMusic").AddComponent<AudioSource>();
		Coins coins = Add<Coins>("Coins");
		coins.CoinsMemory = "Coins";
		coins.ScopeTarget = Add<GUITexture>("ScopeTarget");
		coins.AllCoinsText = Add<Text>("AllCoinsText");

		GameObject me = Obj("Me", "Me");
		me.AddComponent<AudioSource>();
		me.AddComponent<Animation>();
		ControlMeTraining control = me.AddComponent<ControlMeTraining>();
		control.moveTouchPad = Pad("MovePad", 0);
		control.rotateTouchPad = Pad("RotatePad", 400);
		control.cameraPivot = Obj("CameraPivot").transform;
		control.cameraPivot.parent = me.transform;
		control.FpsSpeedMemory = new[] { "ForwardSpeed", "BackwardSpeed", "SidestepSpeed" };
		MeHealthTraining health = me.AddComponent<MeHealthTraining>();
		health.HealthBar = Add<Image>("HealthBar");
		health.FST_VaHealthT90 = 0.1f;
		health.SND_VaHealthT90 = 0.2f;
		health.SecondCamera = Obj("SecondCamera").transform;
		health.SecondCamera.parent = me.transform;
		health.MainCamera = Add<Camera>("MainCamera");
		health.LoadingScreen = Obj("LoadingScreen");
		health.HealthUsingTimeText = Add<Text>("HealthUsingTime");
		// Fills public GameObject fields by name through reflection. A name that matches no public
		// field makes GetField return null, and the SetValue call then throws.
		foreach (string part in new[] { "FailedPanel", "GunMan", "TrainingBar", "BloodScreen", "CanvasTexturesAndTexts", "JumpingCrouchingTex", "AirCamerasTex", "FirstGroupTex", "SecondGroupTex", "CameraScreen", "MCube" })
			typeof(MeHealthTraining).GetField(part).SetValue(health, Obj(part));

		MissionDoneTraini1 mission = Add<MissionDoneTraini1>("MissionDone");
		mission.CoinsMemory = "Coins";
		mission.TanksShouldDistroy = 1;
		mission.MissionCoinsValue = 150;
		mission.MissionDoneMemory = Enumerable.Range(1, 45).Select(i => "MissionDone" + i).ToArray();
		foreach (string part in new[] { "CompletePanel", "NewUpgrading", "CanvasTexturesAndTexts", "MyTaxtures", "CrouchingImage", "JumpingImage", "JumpingCrouchingTex", "AirCamerasTex", "CameraScreen" })
			typeof(MissionDoneTraini1).GetField(part).SetValue(mission, Obj(part));
		mission.CompletePanel.SetActive(false);
		mission.AirCamera = Obj("AirCamera").transform;
		mission.MainCamera = health.MainCamera;
		mission.MissionNumUiText = Add<Text>("MissionNum");
		mission.TanksNumUiText = Add<Text>("TanksNum");
		mission.MissionCoinsText = Add<Text>("MissionCoins");
		mission.EndMissionTexture = Add<GUITexture>("EndMission");

		GameObject tank = Obj("T90", "T-90");
		tank.AddComponent<Rigidbody>();
		tank.AddComponent<AudioSource>();
		// 80 units out on z and turned 180°, so the tank's forward is (0, 0, -1), pointing back
		// towards the origin and inside its fire range of 100.
		tank.transform.position = new Vector3(0, 0, 80);
		tank.transform.eulerAngles = new Vector3(0, 180, 0);
		T90TankHealth tankHealth = tank.AddComponent<T90TankHealth>();
		tankHealth.Fire = Engine.Prefab("Fire");
		tankHealth.Modamara = Engine.Prefab("T90Wreck").transform;
		moveTankTraining tankMove = tank.AddComponent<moveTankTraining>();
		tankMove.TankFireRange = 100;
		tankMove.turret = tankHealth.Turret = Obj("Turret").transform;
		tankMove.turret.parent = tank.transform;
		tankMove.turret.localPosition = new Vector3(0, 0.5f, 0);
		tankMove.firePosition = Obj("FirePosition").transform;
		tankMove.firePosition.parent = tankMove.turret;
		tankMove.firePosition.localPosition = new Vector3(0, 0, 3);
		// The Rigidbody goes on the prefab, so each shell copied from it carries one too and is
		// moved by the physics step.
		tankMove.missle = Engine.Prefab("TankShell");
		tankMove.missle.AddComponent<Rigidbody>();
		tankMove.BulletSound = new AudioClip();
		health.EnemyTank_1 = tank.transform;

		// The first real frame: every built component gets Awake and then, in the same frame,
		// Start.
		Engine.Frame(0.02f);
		Console.WriteLine("Coins at the start: " + Coins.CoinsCount);
		Console.WriteLine("Player before walking: " + me.transform.position);
		// A finger with id 0 on the move pad. After this frame the loop turns its phase to
		// Stationary, so the pad keeps tracking that finger for all 100 frames.
		Input.touches = new[] { new Touch { position = new Vector2(100, 150), phase = TouchPhase.Began } };
		Run(2);
		// Ending the touch resets the pad to zero; the next frame then drops the touch from
		// Input.touches.
		Input.touches = new[] { new Touch { position = new Vector2(100, 150), phase = TouchPhase.Ended } };
		Engine.Frame(0.02f);
		Console.WriteLine("Player after walking 2 s: " + me.transform.position);
		GameObject shell = GameObject.Find("TankShell(Clone)");
		Console.WriteLine("Tank sees the player: " + tankMove.seePlayer + "; its shell flies along " + shell.transform.forward);

		for (int hit = 1; hit <= 2; hit++)
		{
			// Each hit uses a new object tagged RBG as the other body and reaches the tank's
			// OnCollisionEnter by message, with no physics contact.
			tank.SendMessage("OnCollisionEnter", new Collision(Obj("Rocket", "RBG")));
			Console.WriteLine("Tank health after rocket " + hit + ": " + tankHealth.CurHealth);
			Engine.Frame(0.02f);
		}
		Engine.Frame(0.02f);
		Console.WriteLine("Tanks destroyed: " + mission.TanksNumUiText.text);
		Console.WriteLine("Coins credited: " + mission.MissionCoinsText.text + "; total " + Coins.CoinsCount + ", saved " + PlayerPrefs.GetInt("Coins"));
		// 200 more frames (4 s) let delayed calls and coroutines come due; any level requested
		// meanwhile is applied at the end of its frame.
		Run(4);
		Console.WriteLine("Scene loaded at the end: " + Application.loadedLevelName);
	}
}
