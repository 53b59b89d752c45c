/*
 * Tests the player's health scripts, enemy vehicles, helicopters, damage scripts and projectiles
 * inside the stub engine. Each test builds a small scene with helpers from EngineTest and from
 * here, advances time with Engine.Frame and Run, and then asserts on fields, static flags and
 * which cloned objects still exist. Health, StHealth, Tank, Attacker, Hull and Apache wire the
 * public fields their script reads and then run one 0.02 s frame, so that start-up code has run
 * before the test acts. Many scripts are reached through dynamic, so that one theory can drive
 * several script types through the same field names.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The player's health, tanks, enemies, helicopters, hits and kills, projectiles.
/// </summary>
public class CombatTests : EngineTest
{
	/// <summary>
	/// The player tagged Me with the health script T and the objects it wires.
	/// </summary>
	static dynamic Health<T>() where T : MonoBehaviour, new()
	{
		Obj("MePositionsCubesTest", "MePositionsCubesTest");
		// The GMusic source is what the music-volume tests later fetch by tag and read.
		Add<AudioSource>("Music", "GMusic");
		// Reuses a Me-tagged object that a test has already made, such as the player in the
		// walking tests, so the health script lands on the player being moved. The object gets an
		// AudioSource only if it lacks one, because the death and pickup tests read the clip of
		// the first one.
		GameObject me = GameObject.FindWithTag("Me") ?? Obj("Me", "Me");
		if (!me.audio)
			Add<AudioSource>(me);
		Add<Animation>(me);
		// dynamic lets the same wiring serve MeHealth and MeHealthTraining, which are set through
		// fields of the same names.
		dynamic health = me.AddComponent<T>();
		health.FailedPanel = Inactive("FailedPanel");
		health.DeathSound = new AudioClip();
		health.PickUpSound = new AudioClip();
		health.GunMan = Obj("GunMan");
		health.HealthBar = Add<Image>("HealthBar");
		health.MineExplosion = Engine.Prefab("MineExplosion");
		health.BloodScreen = Inactive("BloodScreen");
		// Type.GetField finds public fields only and returns null for a missing name, so each
		// listed name must be a public field of T or SetValue throws.
		foreach (string part in new[] { "CanvasTexturesAndTexts", "JumpingCrouchingTex", "AirCamerasTex", "FirstGroupTex", "SecondGroupTex", "CameraScreen", "MCube" })
			typeof(T).GetField(part).SetValue(health, Obj(part));
		health.SecondCamera = Obj("SecondCamera").transform;
		// Parented to the player so the death tests can check that dying detaches it, leaving its
		// parent null.
		health.SecondCamera.parent = me.transform;
		health.MainCamera = Add<Camera>("MainCamera");
		health.HealthUsingTimeText = Add<Text>("HealthUsingTime");
		return health;
	}

	static MeHealth Health(string level)
	{
		// The level is loaded before the script is added, because the medkit tests expect the
		// medkit count to depend on the level name.
		Load(level);
		MeHealth health = Health<MeHealth>();
		// Fixed Apache and chunk shares; the hit tests' narrow health ranges are set against these
		// values.
		health.FST_VaHealthApache = 0.1f;
		health.SND_VaHealthApache = 0.2f;
		health.Fst_Chunk = 0.3f;
		health.Snd_Chunk = 0.4f;
		Engine.Frame(0.02f);
		return health;
	}

	static MeHealthTraining StHealth()
	{
		MeHealthTraining health = Health<MeHealthTraining>();
		// Training-only objects: the death test expects TrainingBar to be hidden and LoadingScreen
		// to be shown about two seconds after death.
		health.TrainingBar = Obj("TrainingBar");
		health.LoadingScreen = Inactive("LoadingScreen");
		// Unlike Health, StHealth loads no level, so callers that need one load it first. These
		// T90 and Tiger shares back the ranges in StHitsTakeTheirOwnShares.
		health.FST_VaHealthT90 = 0.1f;
		health.SND_VaHealthT90 = 0.2f;
		health.FST_VaHealthTiger = 0.3f;
		health.SND_VaHealthTiger = 0.4f;
		Engine.Frame(0.02f);
		return health;
	}

	static GameObject Touching(Component me, string tag)
	{
		// Sends the item's collider as an OnTriggerEnter message and runs a frame. The returned
		// object converts to false once the pickup has been destroyed, which callers use to tell
		// whether it was taken.
		Collider item = Item(tag);
		me.gameObject.SendMessage("OnTriggerEnter", item);
		Engine.Frame(0.02f);
		return item.gameObject;
	}

	[Fact]
	public void MedkitsFollowTheLevelAndHealOnlyBelow92Percent()
	{
		// Worked trace: MedSnow starts with 4 medkits. At 0.95, which is above 0.92, a medkit is
		// refused and the count is not spent. At 0.3 one is used, the bar rises into 0.38–0.83,
		// and 4 − 1 = 3 remain.
		MeHealth health = Health("MedSnow");
		Assert.Equal("4", health.HealthUsingTimeText.text);
		health.HealthBar.fillAmount = 0.95f;
		health.UseHealth();
		Assert.Equal(0.95f, health.HealthBar.fillAmount);
		health.HealthBar.fillAmount = 0.3f;
		health.UseHealth();
		Assert.InRange(health.HealthBar.fillAmount, 0.38f, 0.83f);
		Assert.Equal("3", health.HealthUsingTimeText.text);
	}

	[Fact]
	public void NoMedkitsOutsideTheListedLevels()
	{
		// St1-M1 is not a medkit level, so the bar is not raised and the count text is never
		// written, staying null.
		MeHealth health = Health("St1-M1");
		health.HealthBar.fillAmount = 0.3f;
		health.UseHealth();
		Assert.Equal(0.3f, health.HealthBar.fillAmount);
		Assert.Null(health.HealthUsingTimeText.text);
	}

	[Fact]
	public void ApacheHitsHurtAndFlashTheBloodScreen()
	{
		// One Apache bullet drops the bar into 0.8–0.9 and shows the blood screen, which must be
		// hidden again within 0.06 s.
		MeHealth health = Health("EasyJungle");
		health.hitMe_Apache_Bullet();
		Assert.InRange(health.HealthBar.fillAmount, 0.8f, 0.9f);
		Assert.True(health.BloodScreen.active);
		Run(0.06f);
		Assert.False(health.BloodScreen.active);
	}

	[Fact]
	public void ChunksAndMinesHurtAndMinesGo()
	{
		// A chunk takes the bar into 0.6–0.7. From a refilled bar, a Mine-50 takes it into
		// 0.5–0.67, is destroyed, and leaves a MineExplosion clone plus the blood screen.
		MeHealth health = Health("EasyJungle");
		Touching(health, "Chunk");
		Assert.InRange(health.HealthBar.fillAmount, 0.6f, 0.7f);
		health.HealthBar.fillAmount = 1;
		GameObject mine = Touching(health, "Mine-50");
		Assert.InRange(health.HealthBar.fillAmount, 0.5f, 0.67f);
		Assert.False(mine);
		Assert.True(GameObject.Find("MineExplosion(Clone)") && health.BloodScreen.active);
	}

	[Fact]
	public void HealthBoxHealsOnlyBelowFullAndQuietensTheMusic()
	{
		// At a full bar the box is left lying, so the returned object still tests true. At 0.5 it
		// is taken: the bar rises into 0.65–0.73, the pickup clip goes on the player's first
		// AudioSource, and Dec_music stays set for less than 1.5 s.
		MeHealth health = Health("EasyJungle");
		Assert.True(Touching(health, "HealthBox"));
		health.HealthBar.fillAmount = 0.5f;
		Assert.False(Touching(health, "HealthBox"));
		Assert.InRange(health.HealthBar.fillAmount, 0.65f, 0.73f);
		Assert.Same(health.PickUpSound, health.audio.clip);
		Assert.True(health.Dec_music);
		Run(1.5f);
		Assert.False(health.Dec_music);
	}

	[Fact]
	public void RocketPickupsStopAtFifteenAndAreSaved()
	{
		// Worked trace: 13 plus a TwoRBG pickup is capped at 15, stored under BulletsNow, and
		// clears Manager.ButtonPressed. At 15 a OneRBG is left lying. At 14 a TwoRBG is taken but
		// still stops at 15, not 16.
		MeHealth health = Health("EasyJungle");
		Shoot.bulletsNum = 13;
		Manager.ButtonPressed = true;
		Touching(health, "TwoRBG");
		Assert.Equal(15, PlayerPrefs.GetInt("BulletsNow"));
		Assert.False(Manager.ButtonPressed);
		Assert.True(Touching(health, "OneRBG"));
		Shoot.bulletsNum = 14;
		Assert.False(Touching(health, "TwoRBG"));
		Assert.Equal(15, Shoot.bulletsNum);
	}

	[Fact]
	public void DeathPlaysTheSequenceAndShowsTheFailedPanelWithoutAScore()
	{
		// Emptying the bar and running one frame is enough for death. The failed panel is not
		// shown after 1.9 s but is shown after 2.1 s, by which time the audio is muted.
		MeHealth health = Health("EasyJungle");
		health.HealthBar.fillAmount = 0;
		Engine.Frame(0.02f);
		Assert.True(MeHealth.MeIsDead);
		Assert.False(ControlMe.canControl);
		Assert.True(health.animation.IsPlaying("DeathAnim2"));
		Assert.Same(health.DeathSound, health.audio.clip);
		Assert.Null(health.SecondCamera.parent);
		Assert.False(health.GunMan.active || health.CanvasTexturesAndTexts.active || health.MCube.active);
		Run(1.9f);
		Assert.False(health.FailedPanel.active);
		Run(0.2f);
		Assert.True(health.FailedPanel.active && health.audio.mute);
	}

	[Fact]
	public void DeathWithAScoreShowsNoFailedPanel()
	{
		// Score is static and set before setup; a score of 300 must keep the failed panel hidden
		// even 2.5 s after death.
		Score.CurrentScore = 300;
		MeHealth health = Health("EasyJungle");
		health.HealthBar.fillAmount = 0;
		Run(2.5f);
		Assert.True(MeHealth.MeIsDead);
		Assert.False(health.FailedPanel.active);
	}

	[Fact]
	public void NoDeathOnceTheMissionIsComplete()
	{
		MeHealth health = Health("EasyJungle");
		// MissionComplete is set after setup but before the bar empties, so the player must
		// neither die nor lose the gun.
		MissionDone.MissionComplete = true;
		health.HealthBar.fillAmount = 0;
		Run(0.1f);
		Assert.False(MeHealth.MeIsDead);
		Assert.True(health.GunMan.active);
	}

	[Fact]
	public void NoStDeathOnceTheStMissionIsComplete()
	{
		// The training mission for St1-M4 is built and completed through MissionTests helpers. The
		// training script reports death through MeHealth.MeIsDead as well, as the next test shows.
		MissionDoneTraini1 mission = MissionTests.StMission("St1-M4", 2);
		MeHealthTraining health = StHealth();
		MissionTests.Complete(mission);
		health.HealthBar.fillAmount = 0;
		Run(0.1f);
		Assert.False(MeHealth.MeIsDead);
		Assert.True(health.GunMan.active);
	}

	[Fact]
	public void StPlayerDiesAndTheStagesLoadTwoSecondsLater()
	{
		// Death turns off control and hides the training bar and the gun. The loading screen
		// appears between 1.9 and 2.1 s later, together with a load of All_Stages.
		MeHealthTraining health = StHealth();
		health.HealthBar.fillAmount = 0;
		Engine.Frame(0.02f);
		Assert.True(MeHealth.MeIsDead);
		Assert.False(ControlMe.canControl || health.TrainingBar.active || health.GunMan.active);
		Assert.True(health.animation.IsPlaying("DeathAnim2"));
		Run(1.9f);
		Assert.False(health.LoadingScreen.active);
		Run(0.2f);
		Assert.True(health.LoadingScreen.active);
		Assert.Equal("All_Stages", Application.loadedLevelName);
	}

	[Fact]
	public void DeadStPlayerStopsWalking()
	{
		// Player creates the Me object first, so StHealth attaches to that same object through the
		// FindWithTag lookup in Health<T>. After death, a touch that begins at (100, 150) must not
		// move it over 0.5 s.
		Load("St1-M1");
		ControlMeTraining control = Player<ControlMeTraining>();
		MeHealthTraining health = StHealth();
		health.HealthBar.fillAmount = 0;
		Engine.Frame(0.02f);
		Input.touches = new[] { Touch(100, 150, TouchPhase.Began) };
		Vector3 start = control.transform.position;
		Run(0.5f);
		Assert.Equal(start, control.transform.position);
	}

	[Fact]
	public void DeathLeftFromADifficultyLevelDoesNotFreezeTheNextStPlayer()
	{
		// MeIsDead is static, so a true value left over from a difficulty level must not freeze
		// the training player. The same touch must carry it more than 2 units forward in z in 0.5
		// s.
		MeHealth.MeIsDead = true;
		Load("St1-M1");
		Player<ControlMeTraining>();
		MeHealthTraining health = StHealth();
		Input.touches = new[] { Touch(100, 150, TouchPhase.Began) };
		Vector3 start = health.transform.position;
		Run(0.5f);
		Assert.True(health.transform.position.z > start.z + 2);
	}

	[Fact]
	public void StHitsTakeTheirOwnShares()
	{
		// Each hit lands on a full bar: a T90 hit leaves 0.8–0.9, a Tiger hit 0.6–0.7, and an
		// Apache hit 0.9–0.999, which is less damage than a T90 hit.
		MeHealthTraining health = StHealth();
		health.hitMe_T90_Bullet();
		Assert.InRange(health.HealthBar.fillAmount, 0.8f, 0.9f);
		Assert.True(health.BloodScreen.active);
		health.HealthBar.fillAmount = 1;
		health.hitMe_Tiger_Bullet();
		Assert.InRange(health.HealthBar.fillAmount, 0.6f, 0.7f);
		health.HealthBar.fillAmount = 1;
		health.hitMe_Apache_Bullet();
		Assert.InRange(health.HealthBar.fillAmount, 0.9f, 0.999f);
	}

	[Fact]
	public void StPickupsTakeTheirOwnValues()
	{
		// Mine-100 takes a full bar into 0.78–0.85, and Mine-50 into 0.87–0.89. At that level the
		// first HealthBox is taken and destroyed, while the next one is left lying. A Chunk then
		// drops the bar to 0.2 or below, and 14 rockets plus a TwoRBG are saved capped at 15.
		MeHealthTraining health = StHealth();
		Touching(health, "Mine-100");
		Assert.InRange(health.HealthBar.fillAmount, 0.78f, 0.85f);
		health.HealthBar.fillAmount = 1;
		Touching(health, "Mine-50");
		Assert.InRange(health.HealthBar.fillAmount, 0.87f, 0.89f);
		Assert.False(Touching(health, "HealthBox"));
		Assert.True(Touching(health, "HealthBox"));
		Touching(health, "Chunk");
		Assert.InRange(health.HealthBar.fillAmount, 0, 0.2f);
		Shoot.bulletsNum = 14;
		Touching(health, "TwoRBG");
		Assert.Equal(15, PlayerPrefs.GetInt("BulletsNow"));
	}

	[Fact]
	public void TanksNearbyArmTheChunkAndQuietenTheMusic()
	{
		// Distances are along z from the origin. At 60 the tank leaves the music at 0.4, at 40 it
		// lowers it to 0.1, and only at 20 does it set the static InstaChunk.
		MeHealthTraining health = StHealth();
		AudioSource music = GameObject.FindWithTag("GMusic").audio;
		health.EnemyTank_3 = Obj("Tank").transform;
		health.EnemyTank_3.position = new Vector3(0, 0, 60);
		Engine.Frame(0.02f);
		Assert.False(MeHealthTraining.InstaChunk);
		Assert.Equal(0.4f, music.volume);
		health.EnemyTank_3.position = new Vector3(0, 0, 40);
		Engine.Frame(0.02f);
		Assert.False(MeHealthTraining.InstaChunk);
		Assert.Equal(0.1f, music.volume);
		health.EnemyTank_3.position = new Vector3(0, 0, 20);
		Engine.Frame(0.02f);
		Assert.True(MeHealthTraining.InstaChunk);
	}

	[Fact]
	public void PickupQuietensTheStMusicForAWhile()
	{
		// A HealthBox taken at half health lowers the music to 0.1, and the music returns to 0.4
		// within 1.6 s.
		MeHealthTraining health = StHealth();
		AudioSource music = GameObject.FindWithTag("GMusic").audio;
		health.HealthBar.fillAmount = 0.5f;
		Touching(health, "HealthBox");
		Assert.Equal(0.1f, music.volume);
		Run(1.6f);
		Assert.Equal(0.4f, music.volume);
	}

	/// <summary>
	/// The three tank movement scripts all run every theory below, each driven through the same
	/// field names.
	/// </summary>
	public static readonly TheoryData<Type> TankScripts = new TheoryData<Type> { typeof(moveTank), typeof(moveTankTraining), typeof(MoveBtr) };

	/// <summary>
	/// A tank facing +z at position, with its turret, fire position and shell prefab; the player
	/// stands at the origin.
	/// </summary>
	static dynamic Tank(Type script, Vector3 position)
	{
		// The player is a CharacterController tagged Me, left at the origin; each test places the
		// tank relative to it.
		Add<CharacterController>("Me", "Me");
		GameObject tank = Obj("Tank");
		Add<Rigidbody>(tank);
		Add<AudioSource>(tank);
		dynamic move = Add(script, tank);
		move.turret = Obj("Turret").transform;
		move.turret.parent = tank.transform;
		move.firePosition = Obj("FirePosition").transform;
		// The fire position sits 3 units in front of the turret, and the turret is a child of the
		// tank, so shells leave from wherever the turret aims.
		move.firePosition.parent = move.turret;
		move.firePosition.localPosition = new Vector3(0, 0, 3);
		move.missle = Engine.Prefab("Shell");
		Add<Rigidbody>(move.missle);
		move.BulletSound = new AudioClip();
		// A fire range of 100: the tank at z -50 in the firing test is inside it, and the chase
		// test expects the tank to halt within 100 of the player on both axes.
		move.TankFireRange = 100;
		tank.transform.position = position;
		Engine.Frame(0.02f);
		return move;
	}

	[Theory]
	[MemberData(nameof(TankScripts))]
	public void TankFiresAShellEachReloadAtASeenPlayerInRange(Type script)
	{
		// At 50 units away the tank fires during the setup frame. The shell then moves 2 units in
		// one 0.02 s frame, i.e. 100 units per second, checked to one decimal, while the tank
		// stays put. The second shell comes 2.9 to 3.1 s after the first, so the reload is about 3
		// s.
		dynamic tank = Tank(script, new Vector3(0, 0, -50));
		GameObject shell = GameObject.Find("Shell(Clone)");
		Assert.True(shell);
		Assert.Same(tank.BulletSound, tank.audio.clip);
		float z = shell.transform.position.z;
		float tankZ = tank.transform.position.z;
		Engine.Frame(0.02f);
		Assert.Equal(2, shell.transform.position.z - z, 1);
		Assert.Equal(tankZ, tank.transform.position.z, 3);
		Run(2.9f);
		Assert.Equal(1, CountActive("Shell(Clone)"));
		Run(0.2f);
		Assert.Equal(2, CountActive("Shell(Clone)"));
	}

	[Theory]
	[MemberData(nameof(TankScripts))]
	public void TankWhoseRayMeetsNothingRoamsOn(Type script)
	{
		// At z -0.4 the tank is almost on the player. Nothing may be logged as an error, and the
		// tank must drive 0.4 units in 0.2 s, i.e. 2 units per second.
		dynamic tank = Tank(script, new Vector3(0, 0, -0.4f));
		float z = tank.transform.position.z;
		Run(0.2f);
		Assert.DoesNotContain("Error", log.ToString());
		Assert.Equal(z + 0.4f, tank.transform.position.z, 2);
	}

	[Theory]
	[MemberData(nameof(TankScripts))]
	public void TankBehindAWallRoamsByItsOwnSightNotAnotherTanks(Type script)
	{
		// A Building-tagged wall at z -150 blocks the hidden tank at -300. That tank is built
		// first, so a sight flag shared between tanks would be overwritten by the seeing tank
		// built later. The hidden tank must roam 4 units in 1 s while its own seePlayer stays
		// false.
		dynamic hidden = Tank(script, new Vector3(0, 0, -300));
		Add<Collider>("Wall", "Building").transform.position = new Vector3(0, 0, -150);
		dynamic seeing = Tank(script, new Vector3(50, 0, -50));
		float z = hidden.transform.position.z;
		Run(1);
		Assert.True(seeing.seePlayer);
		Assert.False(hidden.seePlayer);
		Assert.Equal(z + 4, hidden.transform.position.z, 1);
	}

	[Theory]
	[MemberData(nameof(TankScripts))]
	public void TankHoldsFireWhenThePlayerIsDeadOrControlIsOff(Type script)
	{
		// The setup frame runs with MeIsDead true. After it the player is alive but
		// ControlMe.canControl is false; neither state may produce a shell.
		MeHealth.MeIsDead = true;
		Tank(script, new Vector3(0, 0, -50));
		MeHealth.MeIsDead = false;
		ControlMe.canControl = false;
		Run(0.1f);
		Assert.False(GameObject.Find("Shell(Clone)"));
	}

	[Theory]
	[MemberData(nameof(TankScripts))]
	public void TankRoamsThenChasesAfter45SecondsAndStopsInFireRange(Type script)
	{
		// Worked trace: roaming at speed 5 from z -200 for 44 s reaches z -200 + 5 × 44 = 20, with
		// moveType 0 and no shot. By about 74 s, past the 45 s mark, moveType is 1, the speed is 0
		// within 100 of the player on both axes, and the tank has fired.
		dynamic tank = Tank(script, new Vector3(150, 0, -200));
		tank.speed = tank.SpeedAfterCollissionEnding = 5;
		Run(44);
		Assert.Equal(0, tank.moveType);
		Assert.Equal(new Vector3(150, 0, 20), tank.transform.position, new VectorNear());
		Assert.False(GameObject.Find("Shell(Clone)"));
		Run(30);
		Assert.Equal(1, tank.moveType);
		Assert.Equal(0, tank.speed);
		Vector3 stop = tank.transform.position;
		Assert.True(Mathf.Abs(stop.x) < 100 && Mathf.Abs(stop.z) < 100);
		Assert.True(GameObject.Find("Shell(Clone)"));
	}

	[Theory]
	[MemberData(nameof(TankScripts))]
	public void TankDrivesOnWhenThePlayerIsAboveIt(Type script)
	{
		// With the player 3 units above the origin, the tank switches to moveType 2 and drives 2
		// units in 1 s, from z -50 to -48.
		dynamic tank = Tank(script, new Vector3(0, 0, -50));
		GameObject.FindWithTag("Me").transform.position = new Vector3(0, 3, 0);
		Run(1);
		Assert.Equal(2, tank.moveType);
		Assert.Equal(-48, tank.transform.position.z, 0);
	}

	[Theory]
	[MemberData(nameof(TankScripts))]
	public void TankBacksOffAndTurnsAfterHittingAnObstacle(Type script)
	{
		// At z 1000 the tank is far out of reach. After the Building collision it backs 8 units in
		// 2 s (4 per second) without turning. By 5.1 s it has turned to a yaw of about 90 and
		// resumes at speed 2 with TasadomDone cleared.
		dynamic tank = Tank(script, new Vector3(0, 0, 1000));
		tank.gameObject.SendMessage("OnCollisionEnter", new Collision(Obj("Wall", "Building")));
		Run(2);
		Assert.Equal(1000 - 8, tank.transform.position.z, 0);
		Assert.InRange((float)tank.transform.eulerAngles.y, 0, 0.7f);
		Run(3.1f);
		Assert.InRange((float)tank.transform.eulerAngles.y, 89, 91);
		Assert.False(tank.TasadomDone);
		Assert.Equal(2, tank.speed);
	}

	[Theory]
	[MemberData(nameof(TankScripts))]
	public void TankNeverRisesAbove6(Type script)
	{
		// A y of 9 must be brought down to exactly 6 within one frame.
		dynamic tank = Tank(script, new Vector3(0, 6.4f, -300));
		Assert.Equal(6.4f, tank.transform.position.y, 3);
		tank.transform.position = new Vector3(0, 9, -300);
		Engine.Frame(0.02f);
		Assert.Equal(6, tank.transform.position.y, 3);
	}

	EnemyAttack Attacker()
	{
		// The enemy stands at (0, 2, -50), 50 units from the player at the origin. Its muzzle
		// Madfa3Obj sits at the enemy's own origin, so the pitch test reads the angle straight
		// from that point.
		Add<CharacterController>("Me", "Me");
		EnemyAttack enemy = Add<EnemyAttack>("Enemy");
		Add<AudioSource>(enemy.gameObject);
		enemy.transform.position = new Vector3(0, 2, -50);
		enemy.BulletTank = Engine.Prefab("Shell").transform;
		Add<Rigidbody>(enemy.BulletTank.gameObject);
		enemy.Madfa3Obj = Obj("Madfa3").transform;
		enemy.Madfa3Obj.parent = enemy.transform;
		enemy.Madfa3Obj.localPosition = Vector3.zero;
		enemy.BullitSound = new AudioClip();
		Engine.Frame(0.02f);
		return enemy;
	}

	[Fact]
	public void EnemyAttackAimsAtAPoint500AwayThenHaltsAndFiresFiveSecondsLater()
	{
		// The chosen target lies at the enemy's height 2 and within 500 (plus rounding) of the
		// point above the player. Movement stops within 1.1 s, the first shell comes between 5.9
		// and 6.1 s, and 2 to 5 shells exist 4 s later.
		EnemyAttack enemy = Attacker();
		Assert.True(enemy.moveTankNow);
		Assert.Equal(2, enemy.neededPosition.y);
		Assert.InRange(Vector3.Distance(enemy.neededPosition, new Vector3(0, 2, 0)), 0, 500.01f);
		Run(1.1f);
		Assert.False(enemy.moveTankNow);
		Run(4.8f);
		Assert.False(GameObject.Find("Shell(Clone)"));
		Run(0.2f);
		Assert.True(GameObject.Find("Shell(Clone)"));
		Assert.Same(enemy.BullitSound, enemy.audio.clip);
		Run(4);
		Assert.InRange(CountActive("Shell(Clone)"), 2, 5);
	}

	[Fact]
	public void EnemyAttackDrivesToItsTargetThenTurnsToThePlayerOnceHalted()
	{
		// Driving toward (500, 2, -50), the enemy covers 1 to 16 units of x in the first second
		// and has halted by 1.5 s. While halted it only turns, ending at a yaw between 180 and
		// 359.
		EnemyAttack enemy = Attacker();
		enemy.neededPosition = new Vector3(500, 2, -50);
		Run(1);
		Assert.InRange(enemy.transform.position.x, 1, 16);
		Run(0.5f);
		Vector3 halted = enemy.transform.position;
		Run(2);
		Assert.Equal(halted, enemy.transform.position);
		Assert.InRange(enemy.transform.eulerAngles.y, 180, 359);
	}

	[Fact]
	public void EnemyAttackHoldsFireOnceThePlayerIsDead()
	{
		Attacker();
		MeHealth.MeIsDead = true;
		Run(8);
		Assert.False(GameObject.Find("Shell(Clone)"));
	}

	[Fact]
	public void EnemyAttackPitchesItsMuzzleAndIsInRangeWithinTenUnits()
	{
		// Worked numbers: the player is 9.9 units off sideways and 50 above, so the upward pitch
		// is atan(50 / 9.9) ≈ 78.8 degrees, which Euler angles report as 360 − 78.8 = 281.2. That
		// player counts as in range; at 10.5 units sideways it does not.
		EnemyAttack enemy = Attacker();
		enemy.moveTankNow = false;
		enemy.Me.position = new Vector3(9.9f, 52, -50);
		Engine.Frame(0.02f);
		Assert.True(enemy.tankInRange);
		Assert.Equal(281.2f, enemy.Madfa3Obj.eulerAngles.x, 1);
		enemy.Me.position = new Vector3(10.5f, 2, -50);
		Engine.Frame(0.02f);
		Assert.False(enemy.tankInRange);
	}

	[Fact]
	public void TurretFiresEvery1_9SecondsHoldsWithin50AndClosesInFromFurther()
	{
		// With the player 40 units away the turret stays put and fires twice in 2 s, 1.9 s apart,
		// with a Flash clone each time. With the player at 400 it closes in 5.6–5.8 units in 1 s
		// and fires no more.
		Transform me = Add<CharacterController>("Me", "Me").transform;
		EnemyTurret turret = Add<EnemyTurret>("Turret");
		Transform muzzle = Obj("madfa3").transform;
		muzzle.parent = turret.transform;
		turret.qazifaPrefab = Engine.Prefab("Shell").transform;
		Add<Rigidbody>(turret.qazifaPrefab.gameObject);
		turret.madfa3Eexp = Engine.Prefab("Flash").transform;
		me.position = new Vector3(0, 0, 40);
		Run(2);
		Assert.Equal(2, CountActive("Flash(Clone)"));
		Assert.Equal(2, CountActive("Shell(Clone)"));
		Assert.Equal(0, turret.transform.position.z, 1);

		me.position = new Vector3(0, 0, 400);
		Run(1);
		Assert.InRange(turret.transform.position.z, 5.6f, 5.8f);
		Assert.Equal(2, CountActive("Shell(Clone)"));
	}

	[Fact]
	public void HelicopterSpawnersSpawnOnTheirCountdownUntilThePlayerDies()
	{
		// With InstaTime 1, one of each helicopter appears within 1.1 s, the plain one with x in
		// 60–2499 and y in 35–64. Respawn delays of 2–3 s give a second Heli by 4.1 s. Once
		// MeIsDead is set, six more seconds leave both counts at 2.
		InstantiateHeli spawner = Add<InstantiateHeli>("HeliSpawner");
		spawner.MovmentHelicopter = Engine.Prefab("Heli").transform;
		InstantiateRocketHeli rocketSpawner = Add<InstantiateRocketHeli>("RocketHeliSpawner");
		rocketSpawner.RocketHelicopter = Engine.Prefab("RocketHeli").transform;
		spawner.InstaTime = rocketSpawner.InstaTime = 1;
		spawner.MinRespawnDelay = rocketSpawner.MinRespawnDelay = 2;
		spawner.MaxRespawnDelay = rocketSpawner.MaxRespawnDelay = 3;
		Run(1.1f);
		GameObject heli = GameObject.Find("Heli(Clone)");
		Assert.InRange(heli.transform.position.x, 60, 2499);
		Assert.InRange(heli.transform.position.y, 35, 64);
		Assert.True(GameObject.Find("RocketHeli(Clone)"));
		Run(3);
		Assert.Equal(2, CountActive("Heli(Clone)"));
		MeHealth.MeIsDead = true;
		Run(6);
		Assert.Equal(2, CountActive("Heli(Clone)"));
		Assert.Equal(2, CountActive("RocketHeli(Clone)"));
	}

	[Fact]
	public void HelicopterHoldsHeightFliesAtThePlayerHoversAndFires()
	{
		// Starting at y 50 and z -1300, the helicopter settles to y 37 and covers 40 units of z in
		// the first second without firing. Thirty seconds later it hovers with z between -100 and
		// -99, stays still over the next 0.3 s, and fires, with no error logged.
		Add<CharacterController>("Me", "Me");
		MoveHelicopter heli = Add<MoveHelicopter>("Heli");
		Add<AudioSource>(heli.gameObject);
		heli.firePosition = heli.transform;
		heli.HelicopterBullet = Engine.Prefab("HeliBullet");
		Add<Rigidbody>(heli.HelicopterBullet);
		heli.transform.position = new Vector3(0, 50, -1300);
		Run(1);
		Assert.Equal(37, heli.transform.position.y, 0);
		Assert.Equal(-1260, heli.transform.position.z, 0);
		Assert.False(GameObject.Find("HeliBullet(Clone)"));
		Run(30);
		Vector3 hover = heli.transform.position;
		Assert.InRange(hover.z, -100, -99);
		Run(0.3f);
		Assert.Equal(hover, heli.transform.position);
		Assert.True(GameObject.Find("HeliBullet(Clone)"));
		Assert.DoesNotContain("Error", log.ToString());
	}

	[Fact]
	public void HelicopterWhoseRayMeetsNothingFliesOn()
	{
		// A bare Me object, unlike the CharacterController of the previous test. The helicopter
		// must still advance 40 units in 1 s, from z -500 to -460, and log no error.
		Obj("Me", "Me");
		MoveHelicopter heli = Add<MoveHelicopter>("Heli");
		heli.transform.position = new Vector3(0, 37, -500);
		Run(1);
		Assert.DoesNotContain("Error", log.ToString());
		Assert.Equal(-460, heli.transform.position.z, 0);
	}

	/// <summary>
	/// Puts the given tank health script on a bare Tank object, with fire and wreck prefabs and a
	/// turret child, then runs one frame.
	/// </summary>
	static dynamic Hull(Type script)
	{
		GameObject tank = Obj("Tank");
		dynamic health = Add(script, tank);
		health.Fire = Engine.Prefab("Fire");
		health.Modamara = Engine.Prefab("Wreck").transform;
		health.Turret = Obj("Turret").transform;
		health.Turret.parent = tank.transform;
		Engine.Frame(0.02f);
		return health;
	}

	/// <summary>
	/// Imitates a strike: an object tagged with a rocket kind such as RBG or Developed RBG, or with
	/// an obstacle tag such as Terrain, collides with the target, then a frame lets the result take
	/// effect.
	/// </summary>
	static void Hit(Component target, string rocket)
	{
		target.gameObject.SendMessage("OnCollisionEnter", new Collision(Obj("Rocket", rocket)));
		Engine.Frame(0.02f);
	}

	[Fact]
	public void T90TakesTwoRocketsThenCountsItsKillAndLeavesAWreckAndItsTurret()
	{
		// One RBG leaves CurHealth at 50 and parents a Fire clone under the tank. The second
		// destroys the tank, counts one kill and leaves a wreck, while the turret survives
		// unparented.
		T90TankHealth tank = Hull(typeof(T90TankHealth));
		Hit(tank, "RBG");
		Assert.Equal(50, tank.CurHealth);
		Assert.Equal("Fire(Clone)", tank.transform.Find("Fire(Clone)").name);
		Transform turret = tank.Turret;
		Hit(tank, "RBG");
		Assert.False(tank);
		Assert.Equal(1, MissionDone.DestroiedTanks);
		Assert.True(GameObject.Find("Wreck(Clone)") && turret);
		Assert.Null(turret.parent);
	}

	[Theory]
	[InlineData(typeof(T90TankHealth), "Developed RBG", 0)]
	[InlineData(typeof(TigerTankHealth), "RBG", 65)]
	[InlineData(typeof(TigerTankHealth), "Developed RBG", 50)]
	public void RocketsTakeTheirShare(Type script, string rocket, float left)
	{
		// A lethal hit (0 left) must count one destroyed tank, and other hits none. A Developed
		// RBG kills a T90 outright, while a Tiger keeps 65 after an RBG and 50 after a Developed
		// RBG.
		dynamic tank = Hull(script);
		Hit(tank, rocket);
		Assert.Equal(left, tank.CurHealth);
		Assert.Equal(left > 0 ? 0 : 1, MissionDone.DestroiedTanks);
	}

	[Theory]
	[InlineData(typeof(T90TankHealth))]
	[InlineData(typeof(TigerTankHealth))]
	public void RocketsLandingInOneFrameCountTheKillOnce(Type script)
	{
		// Three Developed RBG hits arrive before any frame runs. Each alone is lethal, yet the
		// kill and the wreck must be counted once.
		dynamic tank = Hull(script);
		for (int hit = 0; hit < 3; hit++)
			tank.gameObject.SendMessage("OnCollisionEnter", new Collision(Obj("Rocket", "Developed RBG")));
		Engine.Frame(0.02f);
		Assert.Equal(1, MissionDone.DestroiedTanks);
		Assert.Equal(1, CountActive("Wreck(Clone)"));
	}

	ApacheHealth Apache(string level)
	{
		Load(level);
		ApacheHealth apache = Add<ApacheHealth>("Apache");
		apache.Fire = Engine.Prefab("Fire");
		apache.HelicopterModamara = Engine.Prefab("HeliWreck").transform;
		Engine.Frame(0.02f);
		return apache;
	}

	[Fact]
	public void ApacheFallsToOneRocketOnEasyLevelsAndScores()
	{
		// On EasyDesert one RBG kills the Apache and counts a helicopter. It also raises 14
		// rockets to 15 and leaves a score of 100–699 with a HeliWreck clone.
		Shoot.bulletsNum = 14;
		ApacheHealth apache = Apache("EasyDesert");
		Hit(apache, "RBG");
		Assert.False(apache);
		Assert.Equal(1, MissionDone.DestroiedHelicopters);
		Assert.Equal(15, Shoot.bulletsNum);
		Assert.InRange(Score.CurrentScore, 100, 699);
		Assert.True(GameObject.Find("HeliWreck(Clone)"));
	}

	[Fact]
	public void ApacheTakesTwoRocketsOnHarderLevels()
	{
		// On HardSnow the first RBG leaves 50 and a Fire clone. The kill then raises 5 rockets to
		// no more than 7.
		Shoot.bulletsNum = 5;
		ApacheHealth apache = Apache("HardSnow");
		Hit(apache, "RBG");
		Assert.Equal(50, apache.CurHealth);
		Assert.True(GameObject.Find("Fire(Clone)"));
		Hit(apache, "RBG");
		Assert.False(apache);
		Assert.InRange(Shoot.bulletsNum, 5, 7);
	}

	[Fact]
	public void ApacheKillGivesNoRocketsBetween9And13()
	{
		// At 10 rockets the kill adds none.
		Shoot.bulletsNum = 10;
		Hit(Apache("EasyDesert"), "RBG");
		Assert.Equal(10, Shoot.bulletsNum);
	}

	[Fact]
	public void VehicleBecomesAWreckOnARocket()
	{
		VehicleWreck vehicle = Add<VehicleWreck>("Jeep");
		vehicle.VeicheleModamara = Engine.Prefab("JeepWreck").transform;
		Engine.Frame(0.02f);
		Hit(vehicle, "Developed RBG");
		Assert.False(vehicle);
		Assert.True(GameObject.Find("JeepWreck(Clone)"));
	}

	[Fact]
	public void WreckGoes20SecondsAfterLandingOrAtOnceOnAnotherWreck()
	{
		// A wreck that lands on Terrain is gone between 20.0 and 20.2 s later, counting the
		// helper's frame. One that hits another wreck tagged Apache-Modamara is gone within the
		// hit's frame.
		ModamaraCollission wreck = Add<ModamaraCollission>("Wreck");
		Engine.Frame(0.02f);
		Hit(wreck, "Terrain");
		Run(19.9f);
		Assert.True(wreck);
		Run(0.2f);
		Assert.False(wreck);
		ModamaraCollission other = Add<ModamaraCollission>("Wreck");
		Engine.Frame(0.02f);
		Hit(other, "Apache-Modamara");
		Assert.False(other);
	}

	/// <summary>
	/// Seven projectile scripts that all take timeOut and detachChildren fields and all run the
	/// timeout theory.
	/// </summary>
	public static readonly TheoryData<Type> Projectiles = new TheoryData<Type>
	{
		typeof(DestroyTankBullet), typeof(DestroyTigerBullet), typeof(DestroyApacheBullet), typeof(DestroyTankBulletTraining),
		typeof(DestroyApacheBulletTraining), typeof(DestroyApacheRocket), typeof(TimedOut),
	};

	static dynamic Projectile(Type script, float timeOut)
	{
		// Puts the script on a prefab, gives the prefab a Smoke child, and clones it at the
		// origin. Returns the clone's script instance; no frame runs here. detachChildren is what
		// lets the timeout theory find Smoke after the shot is gone.
		GameObject prefab = Engine.Prefab("Shot");
		dynamic shot = Add(script, prefab);
		shot.timeOut = timeOut;
		shot.detachChildren = true;
		Obj("Smoke").transform.parent = prefab.transform;
		if (script == typeof(DestroyApacheRocket))
			shot.RocketExp = Engine.Prefab("RocketExp").transform;
		return ((GameObject)UnityEngine.Object.Instantiate(prefab, Vector3.zero, Quaternion.identity)).GetComponent(script);
	}

	[Theory]
	[MemberData(nameof(Projectiles))]
	public void ProjectileGoesAfterItsTimeOutLeavingItsChildren(Type script)
	{
		// With timeOut 1.5 the shot survives 1.4 s and is gone by 1.6 s, leaving its Smoke child
		// in the scene.
		Component shot = Projectile(script, 1.5f);
		Run(1.4f);
		Assert.True(shot);
		Run(0.2f);
		Assert.False(shot);
		Assert.True(GameObject.Find("Smoke"));
	}

	[Theory]
	[InlineData(typeof(DestroyTankBullet), "OnTriggerEnter", true)]
	[InlineData(typeof(DestroyTigerBullet), "OnTriggerEnter", true)]
	[InlineData(typeof(TimedOut), "OnCollisionEnter", false)]
	public void ShellOnThePlayerSetsTheHitFlag(Type script, string contact, bool goes)
	{
		// Trigger scripts receive the player's collider, and collision scripts a Collision built
		// from the player object. Tank and Tiger shells go on contact, while TimedOut stays.
		// OnCollisionExit on a fresh shot clears the static BullitHitMe with no frame run.
		Collider me = Add<Collider>(StHealth().gameObject);
		Component shot = Projectile(script, 10);
		shot.gameObject.SendMessage(contact, contact == "OnTriggerEnter" ? (object)me : new Collision(me.gameObject));
		Engine.Frame(0.02f);
		Assert.True(MeHealth.BullitHitMe);
		Assert.Equal(goes, !shot);
		Component next = Projectile(script, 10);
		next.gameObject.SendMessage("OnCollisionExit", new Collision(me.gameObject));
		Assert.False(MeHealth.BullitHitMe);
	}

	[Fact]
	public void ApacheShellAlsoHurtsThePlayer()
	{
		// DestroyApacheBullet must set the flag and take the bar into 0.8–0.9 during the message
		// itself, since no frame runs.
		MeHealth health = Health("EasyJungle");
		Projectile(typeof(DestroyApacheBullet), 10).gameObject.SendMessage("OnTriggerEnter", Add<Collider>(health.gameObject));
		Assert.True(MeHealth.BullitHitMe);
		Assert.InRange(health.HealthBar.fillAmount, 0.8f, 0.9f);
	}

	[Fact]
	public void TrainingShellsAlsoHurtTheStPlayer()
	{
		// Training shells hurt the training script. A T90 shell leaves 0.8–0.9, the Apache
		// training bullet leaves 0.7–0.9, and a Tiger shell on a full bar leaves 0.6–0.7.
		MeHealthTraining stHealth = StHealth();
		Collider me = Add<Collider>(stHealth.gameObject);
		Projectile(typeof(DestroyTankBulletTraining), 10).gameObject.SendMessage("OnTriggerEnter", me);
		Assert.True(MeHealthTraining.BullitHitMe);
		Assert.InRange(stHealth.HealthBar.fillAmount, 0.8f, 0.9f);
		Projectile(typeof(DestroyApacheBulletTraining), 10).gameObject.SendMessage("OnTriggerEnter", me);
		Assert.InRange(stHealth.HealthBar.fillAmount, 0.7f, 0.9f);
		stHealth.HealthBar.fillAmount = 1;
		Projectile(typeof(DestroyTigerBullet), 10).gameObject.SendMessage("OnTriggerEnter", me);
		Assert.InRange(stHealth.HealthBar.fillAmount, 0.6f, 0.7f);
	}

	[Fact]
	public void ApacheRocketExplodesOnThePlayerAndOnObstacles()
	{
		// A rocket on the player sets the flag but survives. On a Building it is destroyed, and
		// two RocketExp clones exist afterwards.
		Component rocket = Projectile(typeof(DestroyApacheRocket), 10);
		rocket.gameObject.SendMessage("OnTriggerEnter", Item("Me"));
		Engine.Frame(0.02f);
		Assert.True(MeHealth.BullitHitMe && rocket);
		Hit(rocket, "Building");
		Assert.False(rocket);
		Assert.Equal(2, CountActive("RocketExp(Clone)"));
	}

	[Theory]
	[InlineData(typeof(DestroyTankBullet))]
	[InlineData(typeof(DestroyApacheBulletTraining))]
	public void ShellGoesOnAnObstacleAtOnceAndOnTerrainAfter1_7Seconds(Type script)
	{
		// On WideJedar the shot goes within the hit's frame; on Terrain only after another 1.6–1.8
		// s.
		Component shot = Projectile(script, 10);
		Hit(shot, "WideJedar");
		Assert.False(shot);
		shot = Projectile(script, 10);
		Hit(shot, "Terrain");
		Run(1.6f);
		Assert.True(shot);
		Run(0.2f);
		Assert.False(shot);
	}

	[Fact]
	public void DestroyCloneRemovesItsFire()
	{
		// With FireDestroyTime 2, the fire is removed between 1.9 and 2.2 s.
		DestroyClone clone = Add<DestroyClone>("Burning");
		clone.FireDestroyTime = 2;
		clone.Fire = Obj("Fire");
		Run(1.9f);
		Assert.True(clone.Fire);
		Run(0.3f);
		Assert.False(clone.Fire);
	}

	[Theory]
	[InlineData(typeof(MissleRange), 250)]
	[InlineData(typeof(MissleRangeTraining), 140)]
	public void MissileExplodesAtItsRangeFromThePlayer(Type script, float range)
	{
		// Each script's range is checked just inside and just outside it, from the player at the
		// origin: 249 against 251, and 139 against 141.
		Obj("Me", "Me");
		GameObject missile = Obj("Missile");
		dynamic flight = Add(script, missile);
		flight.SmallExplossion = Engine.Prefab("SmallExplossion");
		missile.transform.position = new Vector3(0, 0, range - 1);
		Run(0.1f);
		Assert.True(missile);
		missile.transform.position = new Vector3(0, 0, range + 1);
		Run(0.1f);
		Assert.False(missile);
		Assert.True(GameObject.Find("SmallExplossion(Clone)"));
	}

	/// <summary>
	/// Treats vectors within 0.5 units as equal for Assert.Equal. GetHashCode returns 0 for every
	/// vector, so hashing never separates two vectors that Equals would match.
	/// </summary>
	class VectorNear : System.Collections.Generic.IEqualityComparer<Vector3>
	{
		public bool Equals(Vector3 a, Vector3 b) { return Vector3.Distance(a, b) < 0.5f; }
		public int GetHashCode(Vector3 v) { return 0; }
	}
}
