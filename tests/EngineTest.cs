using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a new launch of the game: a fresh engine, the scripts' shared values at
/// their launch values, and the log captured.
/// </summary>
public abstract class EngineTest
{
	protected readonly StringWriter log = new StringWriter();

	protected EngineTest()
	{
		Engine.Reset();
		Console.SetOut(log);
		ControlMe.canControl = true;
		ControlMe.forwardSpeed = 18;
		ControlMe.backwardSpeed = 13.6f;
		ControlMe.sidestepSpeed = 16.5f;
		MeHealth.MeIsDead = false;
		MeHealthTraining.BullitHitMe = MeHealth.BullitHitMe = false;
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
}
