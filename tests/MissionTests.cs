/*
 * Drives the mission-ending components through scripted frames, touches and held keys, then checks
 * the UI, coins, saved keys and the next loaded scene. StMission and Level build a scene around a
 * MissionDoneTraini1 or a MissionDone, assign every field the tests read, and return the
 * component. Complete then finishes an St mission by holding C. Each test reads state from statics
 * such as Coins.CoinsCount, MissionDone.DestroiedTanks, MeHealth.MeIsDead and Score.CurrentScore,
 * so a test sets them after building its scene, or before, as
 * LevelCompletesWhenThePlayerDiesWithAScore does.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The end of St missions and difficulty levels, the training timer and the score.
/// </summary>
public class MissionTests : EngineTest
{
	/// <summary>
	/// Loads the named scene so the mission can read its number and kind from the scene name, and
	/// starts the player at 200 coins so a 150-coin reward shows as 350.
	/// </summary>
	internal static MissionDoneTraini1 StMission(string scene, int target)
	{
		Load(scene);
		MissionDoneTraini1 mission = Add<MissionDoneTraini1>("MissionDone");
		mission.CoinsMemory = "Coins";
		mission.TanksShouldDistroy = target;
		mission.MissionCoinsValue = 150;
		mission.MissionDoneMemory = MissionKeys;
		mission.CompletePanel = Inactive("CompletePanel");
		// These fields are set by reflection because each is a GameObject field named exactly like
		// the object made for it, so this loop must follow any rename of those fields.
		foreach (string part in new[] { "NewUpgrading", "CanvasTexturesAndTexts", "MyTaxtures", "CrouchingImage", "JumpingImage", "JumpingCrouchingTex", "AirCamerasTex", "CameraScreen" })
			typeof(MissionDoneTraini1).GetField(part).SetValue(mission, Obj(part));
		mission.AirCamera = Obj("AirCamera").transform;
		mission.AirCamera.parent = Obj("Plane").transform;
		mission.MainCamera = Add<Camera>("MainCamera");
		mission.MissionNumUiText = Add<Text>("MissionNum");
		mission.TanksNumUiText = Add<Text>("TanksNum");
		mission.MissionCoinsText = Add<Text>("MissionCoins");
		mission.EndMissionTexture = Texture("EndMission", 0, 0, 50);
		Coins.CoinsCount = 200;
		return mission;
	}

	/// <summary>
	/// Runs one frame first so the mission's first update runs before C is held; C ends St missions
	/// but not the Training mission, which needs K as well.
	/// </summary>
	internal static void Complete(MissionDoneTraini1 mission)
	{
		Engine.Frame(0.02f);
		Input.heldKeys.Add(KeyCode.C);
		Run(0.1f);
		Input.heldKeys.Clear();
	}

	[Fact]
	public void StMissionCompletesWhenTheKillsReachTheTarget()
	{
		// Scene "St1-M2" is stage 1, mission 2, which the asserts below see as the padded number "
		// 2" and the saved key MissionKeys[1].
		MissionDoneTraini1 mission = StMission("St1-M2", 1);
		T90TankHealth tank = Add<T90TankHealth>("T90");
		tank.Fire = Engine.Prefab("Fire");
		tank.Modamara = Engine.Prefab("Wreck").transform;
		tank.Turret = Obj("Turret").transform;
		Engine.Frame(0.02f);
		Assert.Equal("0/1", mission.TanksNumUiText.text);
		Assert.Equal("  2", mission.MissionNumUiText.text);
		// Two rocket hits are enough to destroy the tank and raise the kill count from 0 to the
		// target of 1.
		for (int hit = 0; hit < 2; hit++)
			tank.gameObject.SendMessage("OnCollisionEnter", new Collision(Obj("Rocket", "RBG")));
		// Two frames pass, which lets the kill reach the counter and then the mission check.
		Engine.Frame(0.02f);
		Engine.Frame(0.02f);
		Assert.Equal("1/1", mission.TanksNumUiText.text);
		Assert.True(mission.CompletePanel.active);
		Assert.False(ControlMe.canControl || mission.CanvasTexturesAndTexts.active || mission.CameraScreen.active);
		Assert.Null(mission.AirCamera.parent);
		// 200 starting coins plus the 150 reward give 350, in the static total and in PlayerPrefs
		// alike.
		Assert.Equal(350, Coins.CoinsCount);
		Assert.Equal(350, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(1, PlayerPrefs.GetInt(MissionKeys[1]));
		Assert.Equal("150", mission.MissionCoinsText.text);
		// The mission object still exists at 4.4 seconds, and the stages scene has loaded by 4.6
		// seconds.
		Run(4.4f);
		Assert.True(mission);
		Run(0.2f);
		Assert.Equal("All_Stages", Application.loadedLevelName);
	}

	[Fact]
	public void CompletedStMissionStopsThePlayer()
	{
		MissionDoneTraini1 mission = StMission("St1-M3", 3);
		ControlMeTraining control = Player<ControlMeTraining>();
		// Once the mission is complete, a touch that walks the player in PlayerTests no longer
		// moves the training player.
		Complete(mission);
		Assert.True(MissionDone.MissionComplete);
		Vector3 start = control.transform.position;
		Input.touches = new[] { Touch(100, 150, TouchPhase.Began) };
		Run(0.5f);
		Assert.Equal(start, control.transform.position);
	}

	[Fact]
	public void FirstWinOfAnUpgradeMissionRoutesToTheUpgradeScene()
	{
		MissionDoneTraini1 mission = StMission("St1-M1", 1);
		Complete(mission);
		// The first win of St1-M1 shows NewUpgrading, and after 3.3 to 3.5 seconds it loads the
		// upgrade scene instead of the stages.
		Assert.True(mission.NewUpgrading.active);
		Assert.Equal(350, PlayerPrefs.GetInt("Coins"));
		Run(3.3f);
		Assert.Equal("St1-M1", Application.loadedLevelName);
		Run(0.2f);
		Assert.Equal("Upgrade Scene", Application.loadedLevelName);
	}

	[Fact]
	public void ReplayCreditsNothingAndReturnsToTheStages()
	{
		// Marking mission 0 as done beforehand makes this a replay, so coins stay at 200 and the
		// upgrade notice stays hidden.
		PlayerPrefs.SetInt(MissionKeys[0], 1);
		MissionDoneTraini1 mission = StMission("St1-M1", 1);
		Complete(mission);
		Assert.True(mission.CompletePanel.active);
		Assert.False(mission.NewUpgrading.active);
		Assert.Equal(200, Coins.CoinsCount);
		Run(4.5f);
		Assert.Equal("All_Stages", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("St1-M9", "StageOneIsDone")]
	[InlineData("St2-M4", "CrouchBuyingAvailable")]
	[InlineData("St2-M9", "StageTwoIsDone")]
	[InlineData("St3-M2", "JummpingBuyingAvailable")]
	[InlineData("St3-M9", "ScopeAvailability")]
	[InlineData("St4-M9", "StageFourIsDone")]
	[InlineData("St5-M9", "StageFiveIsDone")]
	public void KeyMissionsUnlockOnTheirFirstWin(string scene, string unlock)
	{
		Complete(StMission(scene, 1));
		Assert.Equal(1, PlayerPrefs.GetInt(unlock));
		// Maps the scene name to its key index as (stage - 1) * 9 + (mission - 1); "St2-M4" gives
		// 1 * 9 + 3 = 12 and "St5-M9" gives 4 * 9 + 8 = 44.
		Assert.Equal(1, PlayerPrefs.GetInt(MissionKeys[(scene[2] - '1') * 9 + scene[5] - '1']));
	}

	[Fact]
	public void EndButtonCompletesTheMission()
	{
		MissionDoneTraini1 mission = StMission("St4-M4", 5);
		Engine.Frame(0.02f);
		// A touch at (100,100) leaves the panel off, while one at (10,10), the corner the 0,0,50
		// EndMission texture covers, ends the mission.
		Input.touches = new[] { Touch(100, 100, TouchPhase.Began) };
		Engine.Frame(0.02f);
		Assert.False(mission.CompletePanel.active);
		Input.touches = new[] { Touch(10, 10, TouchPhase.Began) };
		Engine.Frame(0.02f);
		Assert.True(mission.CompletePanel.active);
	}

	[Fact]
	public void KillsThatPassTheTargetInOneStepCompleteTheMission()
	{
		MissionDoneTraini1 mission = StMission("St2-M5", 2);
		Engine.Frame(0.02f);
		// Jumping from 0 to 3 kills against a target of 2 still completes, so the check has to
		// accept counts above the target and not only an exact match.
		MissionDone.DestroiedTanks = 3;
		Engine.Frame(0.02f);
		Assert.True(mission.CompletePanel.active);
	}

	[Fact]
	public void KillsDoNotCompleteWhileThePlayerIsDead()
	{
		// A target of 0 is met from the start, so the only thing holding the panel back here is
		// the dead player.
		MissionDoneTraini1 mission = StMission("St2-M2", 0);
		MeHealth.MeIsDead = true;
		Run(0.1f);
		Assert.False(mission.CompletePanel.active);
	}

	[Fact]
	public void TrainingMissionCompletesOnKAndReturnsToMain()
	{
		MissionDoneTraini1 mission = StMission("Training", 4);
		Engine.Frame(0.02f);
		Input.heldKeys.Add(KeyCode.C);
		// C alone leaves the Training mission running; adding K completes it, pays no reward, and
		// returns to "Main" rather than the stages.
		Run(0.1f);
		Assert.False(mission.CompletePanel.active);
		Input.heldKeys.Add(KeyCode.K);
		Run(0.1f);
		Assert.True(mission.CompletePanel.active);
		Assert.Equal(200, Coins.CoinsCount);
		Run(4.5f);
		Assert.Equal("Main", Application.loadedLevelName);
	}

	/// <summary>
	/// Builds a scored level with five stars and score bands at 100, 300, 600, 900 and 1200, and a
	/// helicopter target of 2, then runs one frame so the level starts before the test acts.
	/// </summary>
	static MissionDone Level(string scene)
	{
		Load(scene);
		MissionDone level = Add<MissionDone>("MissionDone");
		level.Stars = Enumerable.Range(0, 5).Select(i => Obj("Star" + i)).ToArray();
		foreach (string part in new[] { "NewUpgrading", "AirCamerasTex", "JumpingCrouchingTex", "CrouchingImage", "JumpingImage", "CanvasTexturesAndTexts", "MyTaxtures", "CameraScreen" })
			typeof(MissionDone).GetField(part).SetValue(level, Obj(part));
		level.CompletePanel = Inactive("CompletePanel");
		level.AirCamera = Obj("AirCamera").transform;
		level.MainCamera = Add<Camera>("MainCamera");
		level.HeliNumText = Add<Text>("HeliNum");
		level.MissionNumUiText = Add<Text>("MissionNum");
		level.DifficultyText = Add<Text>("Difficulty");
		level.MissionCoinsText = Add<Text>("MissionCoins");
		level.SkillLevel = Add<Text>("SkillLevel");
		level.notGoodScore = 100;
		level.accebtableScore = 300;
		level.goodScore = 600;
		level.competentScore = 900;
		level.superiorScore = 1200;
		level.HelicopterShouldDistroy = 2;
		Engine.Frame(0.02f);
		return level;
	}

	[Fact]
	public void LevelCompletesWhenThePlayerDiesWithAScore()
	{
		// A score of 450 lies between the 300 and 600 bands, so the second star and the
		// "ACCEBTABLE FIGHTER" label are expected.
		Score.CurrentScore = 450;
		MissionDone level = Level("EasyMilitary");
		Assert.DoesNotContain(level.Stars, star => star.active);
		Assert.Equal("  4", level.MissionNumUiText.text);
		MeHealth.MeIsDead = true;
		Engine.Frame(0.02f);
		Assert.True(level.CompletePanel.active && MissionDone.MissionComplete);
		Assert.False(ControlMe.canControl);
		// The difficulty text is the scene name "EasyMilitary" split into words and upper-cased.
		Assert.Equal("EASY MILITARY", level.DifficultyText.text);
		Assert.Equal("450", level.MissionCoinsText.text);
		Assert.Equal(new[] { false, true, false, false, false }, level.Stars.Select(star => star.active));
		Assert.Equal("ACCEBTABLE FIGHTER", level.SkillLevel.text);
		Run(4.6f);
		Assert.Equal("DifficultyChoosen", Application.loadedLevelName);
	}

	[Fact]
	public void DeathWithoutAScoreDoesNotCompleteTheLevel()
	{
		// With no score set, the player's death is not enough to end the level.
		MissionDone level = Level("HardJungle");
		MeHealth.MeIsDead = true;
		Run(0.1f);
		Assert.False(level.CompletePanel.active);
	}

	[Fact]
	public void SomeLevelsStayOnTheirPanelAfterCompletion()
	{
		// Holding C for five seconds shows the panel, yet "EasyJungle" stays loaded, unlike
		// "EasyMilitary", which moves on after 4.6 seconds.
		MissionDone level = Level("EasyJungle");
		Input.heldKeys.Add(KeyCode.C);
		Run(5);
		Assert.True(level.CompletePanel.active);
		Assert.Equal("EasyJungle", Application.loadedLevelName);
	}

	/// <summary>
	/// Scores below the 300 band, even under 100, light the first star; 600, 1000 and 1200 light
	/// stars 2, 3 and 4 because each meets or passes its band.
	/// </summary>
	[Theory]
	[InlineData(50, 0, "NOT GOOD FIGHTER")]
	[InlineData(250, 0, "NOT GOOD FIGHTER")]
	[InlineData(600, 2, "GOOD FIGHTER")]
	[InlineData(1000, 3, "COMPETENT FIGHTER")]
	[InlineData(1200, 4, "SUPERIOR FIGHTER")]
	public void StarBandsFollowTheScore(int score, int star, string label)
	{
		MissionDone level = Level("MedDesert");
		Score.CurrentScore = score;
		level.SkilLevelFN();
		Assert.Equal(Enumerable.Range(0, 5).Select(i => i == star), level.Stars.Select(s => s.active));
		Assert.Equal(label, level.SkillLevel.text);
	}

	[Fact]
	public void TrainingLevelCompletesOnTheHelicopterCountAndReturnsToMain()
	{
		MissionDone level = Level("Training");
		// One kill against a target of 2 only updates the count; 3 kills complete the level, which
		// then loads "Main".
		MissionDone.DestroiedHelicopters = 1;
		Engine.Frame(0.02f);
		Assert.False(level.CompletePanel.active);
		Assert.Equal("1", level.HeliNumText.text);
		MissionDone.DestroiedHelicopters = 3;
		Engine.Frame(0.02f);
		Assert.True(level.CompletePanel.active);
		Run(4.6f);
		Assert.Equal("Main", Application.loadedLevelName);
	}

	[Fact]
	public void TrainingTimerCountsDownThenLoadsTheStagesWithAnAd()
	{
		Add<InterstitialAd>("IntAdsVideo");
		TrainingScenManager training = Add<TrainingScenManager>("Training");
		training.TrainingTimerText = Add<Text>("Timer");
		training.LoadingScreen = Inactive("LoadingScreen");
		// After 10 seconds the timer reads about 50, so it counts down from 60, and the first play
		// has been saved.
		Run(10);
		Assert.Equal(1, PlayerPrefs.GetInt("FirstPlayed"));
		Assert.InRange(float.Parse(training.TrainingTimerText.text), 49.9f, 50.1f);
		// The loading screen appears between 58.9 and 59.1 seconds.
		Run(48.9f);
		Assert.False(training.LoadingScreen.active);
		Run(0.2f);
		Assert.True(training.LoadingScreen.active);
		// The interstitial request comes between 64.4 and 64.7 seconds, together with the load of
		// the stages scene, and both are checked through the shared log.
		Run(5.3f);
		Assert.DoesNotContain("interstitial", log.ToString());
		Run(0.3f);
		Assert.Equal("All_Stages", Application.loadedLevelName);
		Assert.Contains("IntAdsVideo: interstitial requested", log.ToString());
	}

	[Fact]
	public void ScoreShowsTheCurrentScore()
	{
		Score score = Add<Score>("Score");
		score.ScoreText = Add<Text>("ScoreText");
		Score.CurrentScore = 120;
		Engine.Frame(0.02f);
		Assert.Equal("120", score.ScoreText.text);
	}
}
