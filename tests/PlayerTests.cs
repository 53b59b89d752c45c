/*
 * Moves players by fake touches and keys through whole-second runs and checks distances, angles
 * and the flags that stop movement. Walk starts one touch at a point, runs the clock and returns
 * how far the player moved. The expected distances follow the statics ControlMe.forwardSpeed,
 * backwardSpeed and sidestepSpeed, which ShopTests sets through purchases. Jumper and Jump build a
 * CharacterController with a jump component and press its button at (10,10). The touch pads, touch
 * look and following are each checked on their own object.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Walking and looking, the touch pads, jumping, touch look and following.
/// </summary>
public class PlayerTests : EngineTest
{
	/// <summary>
	/// Returns the change in position rather than the end point, so callers can compare against
	/// Vector3.zero for "did not move".
	/// </summary>
	static Vector3 Walk(Component player, float x, float y, float seconds)
	{
		Vector3 start = player.transform.position;
		Input.touches = new[] { Touch(x, y, TouchPhase.Began) };
		Run(seconds);
		return player.transform.position - start;
	}

	[Fact]
	public void PlayerSpawnsOnASpawnPointAndWalksByTheMovePad()
	{
		ControlMe control = Player<ControlMe>();
		Engine.Frame(0.02f);
		Vector3 spawn = control.transform.position;
		Assert.Contains(spawn, control.MePlayerPosition);
		Assert.True(RenderSettings.fog);

		// 8.6 to 9.01 units in one second is half the default forward speed of 18, which fits a
		// pad pushed halfway.
		Vector3 walked = Walk(control, 100, 150, 1);
		Assert.InRange(walked.z, 8.6f, 9.01f);
		Assert.Equal(0, walked.x, 3);
		Assert.False(control.audio.mute);

		// Ending the touch centres the pad and mutes the footstep audio; a touch at (900,900) is
		// on neither pad, so nothing moves.
		Input.touches = new[] { Touch(100, 150, TouchPhase.Ended) };
		Run(0.04f);
		Assert.Equal(Vector2.zero, control.moveTouchPad.position);
		Assert.True(control.audio.mute);
		Assert.Equal(Vector3.zero, Walk(control, 900, 900, 0.5f));
	}

	/// <summary>
	/// Each distance is half a speed checked elsewhere: 18 forward, 13.6 backward (negative z) and
	/// 16.5 sideways, for one second at half deflection.
	/// </summary>
	[Theory]
	[InlineData(100, 150, 0, 9)]
	[InlineData(100, 50, 0, -6.8f)]
	[InlineData(150, 100, 8.25f, 0)]
	public void SpeedFollowsTheStrongerPadAxis(float x, float y, float sideways, float forward)
	{
		ControlMe control = Player<ControlMe>();
		Engine.Frame(0.02f);
		Vector3 walked = Walk(control, x, y, 1);
		Assert.Equal(sideways, walked.x, 0);
		Assert.Equal(forward, walked.z, 0);
	}

	[Fact]
	public void NoWalkingWhenDeadPausedControlOffOrOnTheSecondCamera()
	{
		ControlMe control = Player<ControlMe>();
		Engine.Frame(0.02f);
		MeHealth.MeIsDead = true;
		// Each of four blockers stops walking on its own: death, pause, canControl off, and
		// ShowSecondCam set to false.
		Assert.Equal(Vector3.zero, Walk(control, 100, 150, 0.2f));
		MeHealth.MeIsDead = false;
		pause.GameIsPaused = true;
		Assert.Equal(Vector3.zero, Walk(control, 100, 150, 0.2f));
		pause.GameIsPaused = false;
		ControlMe.canControl = false;
		Assert.Equal(Vector3.zero, Walk(control, 100, 150, 0.2f));
		Assert.True(control.audio.mute);
		ControlMe.canControl = true;
		ButtonManager.ShowSecondCam = false;
		Assert.Equal(Vector3.zero, Walk(control, 100, 150, 0.2f));
	}

	[Fact]
	public void RotatePadTurnsThePlayerAndPitchStaysClamped()
	{
		ControlMe control = Player<ControlMe>();
		Engine.Frame(0.02f);
		control.transform.eulerAngles = Vector3.zero;
		// A rotate-pad touch held for one second turns the yaw by about 28.4 to 29.1 degrees.
		Walk(control, 550, 100, 1);
		Assert.InRange(control.transform.eulerAngles.y, 28.4f, 29.1f);

		control.transform.eulerAngles = Vector3.zero;
		// Pitch stops at 342 degrees, which is 18 degrees the other way after wrapping, and at 5
		// degrees.
		Walk(control, 500, 150, 2);
		Assert.Equal(342, control.cameraPivot.eulerAngles.x, 1);
		Walk(control, 500, 50, 2);
		Assert.Equal(5, control.cameraPivot.eulerAngles.x, 1);
	}

	[Fact]
	public void SavedSpeedsOnlyRaiseTheSpeeds()
	{
		// A saved forward speed of 25 is used, but a saved backward speed of 5 is below the
		// default 13.6, so the default stays.
		PlayerPrefs.SetInt("ForwardSpeed", 25);
		PlayerPrefs.SetInt("BackwardSpeed", 5);
		Player<ControlMe>();
		Engine.Frame(0.02f);
		Assert.Equal(25, ControlMe.forwardSpeed);
		Assert.Equal(13.6f, ControlMe.backwardSpeed);
	}

	[Fact]
	public void EndOfGameTurnsThePadsAndTheScriptOff()
	{
		ControlMe control = Player<ControlMe>();
		Engine.Frame(0.02f);
		// OnEndGame disables the script and both pads and sets the shared
		// Joystick.joystickDisabled flag.
		control.OnEndGame();
		Assert.False(control.enabled || control.moveTouchPad.gameObject.active || control.rotateTouchPad.gameObject.active);
		Assert.True(Joystick.joystickDisabled);
		Assert.Equal(Vector3.zero, Walk(control, 100, 150, 0.2f));
	}

	[Fact]
	public void TrainingPlayerWalksAtItsBoughtSpeed()
	{
		PlayerPrefs.SetInt("ForwardSpeed", 25);
		ControlMeTraining control = Player<ControlMeTraining>();
		Engine.Frame(0.02f);
		Assert.Contains(control.transform.position, control.MePlayerPosition);
		// With a bought forward speed of 25, half deflection gives about 12.5 units in one second.
		Assert.InRange(Walk(control, 100, 150, 1).z, 12.1f, 12.51f);
	}

	[Fact]
	public void TrainingPlayerStopsWhenControlIsTaken()
	{
		ControlMeTraining control = Player<ControlMeTraining>();
		Engine.Frame(0.02f);
		ControlMe.canControl = false;
		Assert.Equal(Vector3.zero, Walk(control, 100, 150, 0.5f));
	}

	[Fact]
	public void PadFollowsATouchThatBeganOnItUntilItEnds()
	{
		Joystick pad = Pad("MovePad", 0);
		// A touch that begins off the pad never captures it, even while it stays on screen.
		Input.touches = new[] { Touch(300, 100, TouchPhase.Began) };
		Engine.Frame(0.02f);
		Assert.Equal(Vector2.zero, pad.position);

		// The pad follows the touch made with the extra argument 1, reading an x of 150 as 0.5.
		Input.touches = new[] { Touch(150, 100, TouchPhase.Began, 1) };
		Engine.Frame(0.02f);
		Assert.Equal(0.5f, pad.position.x);
		// Both axes clamp to 1 and -1, and the second touch, made with the argument 2, is ignored.
		Input.touches = new[] { Touch(400, -50, TouchPhase.Moved, 1), Touch(20, 20, TouchPhase.Moved, 2) };
		Engine.Frame(0.02f);
		Assert.Equal(new[] { 1f, -1f }, new[] { pad.position.x, pad.position.y });
		Input.touches = new[] { Touch(400, -50, TouchPhase.Ended, 1) };
		Engine.Frame(0.02f);
		Assert.Equal(Vector2.zero, pad.position);
	}

	[Fact]
	public void DisabledPadSetsTheFlagUntilANewPadWakes()
	{
		Joystick pad = Pad("MovePad", 0);
		Engine.Frame(0.02f);
		// Disabling sets the static flag, and the flag clears when another pad starts.
		pad.Disable();
		Assert.False(pad.gameObject.active);
		Assert.True(Joystick.joystickDisabled);
		Pad("RotatePad", 400);
		Engine.Frame(0.02f);
		Assert.False(Joystick.joystickDisabled);
	}

	/// <summary>
	/// Uses dynamic because Jumping and TrainingJumping share the JumpingTexture field but no shown
	/// base type; two frames let the component set up and then read its button.
	/// </summary>
	static Component Jumper<T>(GUITexture button) where T : MonoBehaviour, new()
	{
		GameObject me = Obj("Me", "Me");
		Add<CharacterController>(me);
		dynamic jumping = me.AddComponent<T>();
		jumping.JumpingTexture = button;
		Engine.Frame(0.02f);
		Engine.Frame(0.02f);
		return me.transform;
	}

	/// <summary>
	/// Presses the button at (10,10) for 0.1 seconds and returns the height, which is 0 when no
	/// jump happened.
	/// </summary>
	static float Jump(Component jumper)
	{
		Input.touches = new[] { Touch(10, 10, TouchPhase.Began) };
		Run(0.1f);
		return jumper.transform.position.y;
	}

	[Fact]
	public void BoughtJumpButtonJumpsOnceIn1_2Seconds()
	{
		PlayerPrefs.SetInt("JumpingBuyingDone", 1);
		GUITexture button = Texture("JumpButton", 0, 0, 50);
		button.enabled = false;
		Component me = Jumper<Jumping>(button);
		Assert.True(button.enabled && Jumping.JumpingEnabled);
		// Timeline: jump by 0.1 s, back on the ground at 1.0 s, refused at 1.1 s, jumps again by
		// 1.4 s, so the next jump opens between 1.1 and 1.3 seconds.
		Assert.True(Jump(me) > 0.5f);
		Run(0.9f);
		Assert.Equal(0, me.transform.position.y);
		Assert.Equal(0, Jump(me));
		Run(0.2f);
		Assert.True(Jump(me) > 0.5f);
	}

	[Fact]
	public void NoJumpUnlessBoughtOrWhilePaused()
	{
		GUITexture button = Texture("JumpButton", 0, 0, 50);
		Component me = Jumper<Jumping>(button);
		Assert.False(button.enabled || Jumping.JumpingEnabled);
		Assert.Equal(0, Jump(me));
		Jumping.JumpingEnabled = true;
		// Jumping is enabled here, but with timeScale 0 the press must neither lift the player nor
		// set InAir.
		Time.timeScale = 0;
		Assert.Equal(0, Jump(me));
		Assert.False(Jumping.InAir);
	}

	[Fact]
	public void JumperWalksByTheAxesOnTheGround()
	{
		Component me = Jumper<Jumping>(Texture("JumpButton", 0, 0, 50));
		// A full horizontal axis for one second moves about 6 units sideways.
		Input.axes["Horizontal"] = 1;
		Run(1);
		Assert.Equal(6, me.transform.position.x, 0);
	}

	[Fact]
	public void TrainingJumpButtonNeedsNoPurchase()
	{
		Component me = Jumper<TrainingJumping>(Texture("JumpButton", 0, 0, 50));
		Assert.True(Jump(me) > 0.5f);
		Assert.True(TrainingJumping.InAir);
	}

	[Fact]
	public void TouchLookTurnsByAMovingFirstTouch()
	{
		MyTouchLook look = Add<MyTouchLook>("Look");
		// The expected angles are 0.27 degrees per pixel: 10 * 0.27 = 2.7 yaw and 4 * 0.27 = 1.08
		// pitch.
		Input.touches = new[] { new Touch { deltaPosition = new Vector2(10, 4), phase = TouchPhase.Moved } };
		Engine.Frame(0.02f);
		Assert.Equal(2.7f, look.transform.localEulerAngles.y, 2);
		Assert.Equal(1.08f, look.transform.localEulerAngles.x, 2);
		// A second frame with the same touch leaves the yaw at 2.7.
		Engine.Frame(0.02f);
		Assert.Equal(2.7f, look.transform.localEulerAngles.y, 2);
	}

	[Fact]
	public void FollowTransformCopiesPositionAndForward()
	{
		Transform target = Obj("Target").transform;
		FollowTransform follower = Add<FollowTransform>("Follower");
		follower.targetTransform = target;
		follower.faceForward = true;
		// Target position and a 90 degree yaw are copied in a single frame.
		target.position = new Vector3(3, 4, 5);
		target.eulerAngles = new Vector3(0, 90, 0);
		Engine.Frame(0.02f);
		Assert.Equal(target.position, follower.transform.position);
		Assert.Equal(target.forward, follower.transform.forward);
	}
}
