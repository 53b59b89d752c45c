using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a new launch of the game: a fresh engine, the scripts' shared values at
/// their launch values, and the log captured.
/// </summary>
public abstract class EngineTest
{
	protected static readonly string[] MissionKeys = Enumerable.Range(1, 45).Select(i => "MissionDone" + i).ToArray();

	protected readonly StringWriter log = new StringWriter();

	protected EngineTest()
	{
		Engine.Reset();
		Console.SetOut(log);
		ControlMe.canControl = true;
		ControlMe.forwardSpeed = 18;
		ControlMe.backwardSpeed = 13.6f;
		ControlMe.sidestepSpeed = 16.5f;
		ControlMeTraining.forwardSpeed = ControlMeTraining.sidestepSpeed = 12.5f;
		ControlMeTraining.backwardSpeed = 9.5f;
		MeHealth.MeIsDead = false;
		MeHealthTraining.BullitHitMe = MeHealth.BullitHitMe = false;
		MeHealthTraining.myhealth = null;
		MissionDone.MissionComplete = false;
		MissionDone.DestroiedTanks = MissionDone.DestroiedHelicopters = 0;
		ButtonManager.ShowSecondCam = true;
		ButtonManager.DecMusicSound = false;
		pause.GameIsPaused = false;
		Joystick.joystickDisabled = false;
		Jumping.JumpingEnabled = Jumping.InAir = TrainingJumping.InAir = false;
		Shoot.bulletsNum = Coins.CoinsCount = Score.CurrentScore = 0;
		MissleRange.Range = 250;
		UpgradeShootForce.RbgDeveloped = false;
	}

	protected static GameObject Obj(string name, string tag = "Untagged")
	{
		return new GameObject(name) { tag = tag };
	}

	protected static T Add<T>(string name, string tag = "Untagged") where T : Component, new()
	{
		return Obj(name, tag).AddComponent<T>();
	}

	protected static T Add<T>(GameObject go) where T : Component, new()
	{
		return go.AddComponent<T>();
	}

	protected static dynamic Add(Type script, GameObject go)
	{
		return typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(script).Invoke(go, null);
	}

	/// <summary>
	/// An object tagged for a contact, with a collider to hand on.
	/// </summary>
	protected static Collider Item(string tag)
	{
		return Add<Collider>(tag, tag);
	}

	protected static GameObject Inactive(string name)
	{
		GameObject go = Obj(name);
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// Loads a scene and lets the load finish, before the scene's objects are built.
	/// </summary>
	protected static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Engine.Frame(0);
	}

	/// <summary>
	/// Runs frames of 0.02 s for the given time.
	/// </summary>
	protected static void Run(float seconds)
	{
		for (int frame = 0; frame < Math.Round(seconds / 0.02f); frame++)
			Engine.Frame(0.02f);
	}

	protected static Touch Touch(float x, float y, TouchPhase phase, int fingerId = 0)
	{
		return new Touch { position = new Vector2(x, y), phase = phase, fingerId = fingerId };
	}

	protected static GUITexture Texture(string name, float x, float y, float size)
	{
		GUITexture texture = Add<GUITexture>(name);
		texture.pixelInset = new Rect(x, y, size, size);
		return texture;
	}

	/// <summary>
	/// The player tagged Me with the walking script T, a move pad at (0, 0) and a rotate pad at
	/// (400, 0), both 200 pixels square.
	/// </summary>
	protected static dynamic Player<T>() where T : MonoBehaviour, new()
	{
		GameObject me = Obj("Me", "Me");
		Add<AudioSource>(me);
		dynamic control = me.AddComponent<T>();
		control.moveTouchPad = Pad("MovePad", 0);
		control.rotateTouchPad = Pad("RotatePad", 400);
		Transform pivot = Obj("CameraPivot").transform;
		pivot.parent = me.transform;
		control.cameraPivot = pivot;
		control.FpsSpeedMemory = new[] { "ForwardSpeed", "BackwardSpeed", "SidestepSpeed" };
		for (int i = 0; i < 13; i++)
			control.MePlayerPosition[i] = new Vector3(i * 10, 0, 100);
		return control;
	}

	protected static Joystick Pad(string name, float x)
	{
		Joystick pad = Add<Joystick>(name);
		pad.GetComponent<GUITexture>().pixelInset = new Rect(x, 0, 200, 200);
		return pad;
	}

	/// <summary>
	/// How many active objects bear the name.
	/// </summary>
	protected static int CountActive(string name)
	{
		List<GameObject> found = new List<GameObject>();
		for (GameObject go; go = GameObject.Find(name); go.name += "#")
			found.Add(go);
		found.ForEach(go => go.name = name);
		return found.Count;
	}
}
