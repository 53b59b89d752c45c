/*
 * Buys and restores upgrades through the shop components, checking coins, saved keys, bars, level
 * texts and the statics the game reads. Each builder (RocketShop, SpeedShop, RangeShop) fills a
 * shop's arrays of prices and saved keys and runs one frame so its startup reads PlayerPrefs
 * before the test acts. A purchase uses up coins from Coins.CoinsCount and saves the total under
 * "Coins". It also writes the bought value into a static such as Shoot.bulletsNum, ControlMe
 * speeds or MissleRange.Range. A refusal writes a padded message into the availability text, and
 * the tests expect that message to be cleared after a short wait.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Coins, rockets, upgrades, upgrade pages, saved upgrades and stage locks.
/// </summary>
public class ShopTests : EngineTest
{
	[Fact]
	public void CoinsLoadsTheTotalEnablesTheScopeAndShowsIt()
	{
		// The saved 250 is loaded into the static total and shown right-aligned as "   250", and
		// the scope target is made active.
		PlayerPrefs.SetInt("Coins", 250);
		Coins coins = Add<Coins>("Coins");
		coins.CoinsMemory = "Coins";
		coins.ScopeTarget = Add<GUITexture>("ScopeTarget");
		coins.ScopeTarget.gameObject.SetActive(false);
		coins.AllCoinsText = Add<Text>("AllCoinsText");
		Engine.Frame(0.02f);
		Assert.Equal(250, Coins.CoinsCount);
		Assert.True(coins.ScopeTarget.active);
		Assert.Equal("   250", coins.AllCoinsText.text);
	}

	/// <summary>
	/// The single price of 30 coins and the purchase key sit at index 0 of their arrays.
	/// </summary>
	BuyBullets RocketShop()
	{
		BuyBullets shop = Add<BuyBullets>("BuyBullets");
		Add<AudioSource>(shop.gameObject);
		shop.NeededCoins = new[] { 30 };
		shop.CoinsMemory = "Coins";
		shop.BuyMem = new[] { "BoughtRocket" };
		shop.BullitsNumUiText = Add<Text>("BullitsNum");
		shop.BulletsAvailabilityText = Add<Text>("Availability");
		shop.AlertSound = new AudioClip();
		Engine.Frame(0.02f);
		return shop;
	}

	[Fact]
	public void BuyingARocketTakesCoinsAndSavesRocketsCoinsAndPurchase()
	{
		Shoot.bulletsNum = 7;
		Coins.CoinsCount = 100;
		BuyBullets shop = RocketShop();
		Assert.Equal(" 7", shop.BullitsNumUiText.text);
		shop.Buy_One_Missle();
		Engine.Frame(0.02f);
		// Buying adds one rocket and uses up 30 of 100 coins, and the rocket count, coins and
		// purchase are each saved.
		Assert.Equal(8, Shoot.bulletsNum);
		Assert.Equal(70, Coins.CoinsCount);
		Assert.Equal(8, PlayerPrefs.GetInt("BulletsNow"));
		Assert.Equal(70, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("BoughtRocket"));
		Assert.Equal(" 8", shop.BullitsNumUiText.text);
	}

	/// <summary>
	/// A saved count of 12 replaces the current 7, but a saved 4 is ignored and 7 stays, shown
	/// padded to two characters.
	/// </summary>
	[Theory]
	[InlineData(12, 7, 12, "12")]
	[InlineData(4, 7, 7, " 7")]
	public void SavedRocketsRestoreOnlyAboveFour(int saved, int current, int expected, string shown)
	{
		PlayerPrefs.SetInt("BulletsNow", saved);
		Shoot.bulletsNum = current;
		BuyBullets shop = RocketShop();
		Assert.Equal(expected, Shoot.bulletsNum);
		Assert.Equal(shown, shop.BullitsNumUiText.text);
	}

	/// <summary>
	/// With 7 rockets the price of 30 is more than the 10 coins; at 15 rockets a sale is refused
	/// even with 100 coins.
	/// </summary>
	[Theory]
	[InlineData(7, 10, " NO ENOUGH COINS ")]
	[InlineData(15, 100, " UNAVAILABLE NOW ")]
	public void BuyingARocketRefusedWithAnAlert(int rockets, int coins, string message)
	{
		Shoot.bulletsNum = rockets;
		Coins.CoinsCount = coins;
		BuyBullets shop = RocketShop();
		shop.Buy_One_Missle();
		Assert.Equal(message, shop.BulletsAvailabilityText.text);
		Assert.Same(shop.AlertSound, shop.audio.clip);
		Assert.Equal(rockets, Shoot.bulletsNum);
		Assert.Equal(coins, Coins.CoinsCount);
		// The message has been cleared to two spaces after 0.8 seconds.
		Run(0.8f);
		Assert.Equal("  ", shop.BulletsAvailabilityText.text);
	}

	UpgradeFpsSpeed SpeedShop()
	{
		UpgradeFpsSpeed shop = Add<UpgradeFpsSpeed>("UpgradeFpsSpeed");
		shop.SubmitPlayrPrefs = Texture("SubmitPlayrPrefs", 0, 0, 50);
		// Prices 100 to 400 are the four speed tiers and 150 is the jump purchase;
		// SpeedUpgradedAvailable marks which tier can be bought next, starting at tier 1.
		shop.NeededCoins = new[] { 100, 200, 300, 400, 0, 150 };
		shop.FpsSpeedMemory = new[] { "ForwardSpeed", "BackwardSpeed", "SidestepSpeed" };
		shop.CoinsMemory = "Coins";
		shop.SpeedUpgradedAvailable = new[] { true, false, false, false, false };
		shop.SpeedMemoryUpgrading = new[] { "Speed0", "Speed1", "Speed2", "Speed3", "Speed4" };
		shop.FpsSpeedBar = Add<Image>("FpsSpeedBar");
		shop.FpsSpeedBar.fillAmount = 0;
		shop.AvailabilityText = Add<Text>("Availability");
		shop.JumpingToggle = Add<Toggle>("JumpingToggle");
		shop.MissionDoneMemory = MissionKeys;
		shop.Text_SpeedUpgradingLevel = Add<Text>("SpeedLevel");
		Engine.Frame(0.02f);
		return shop;
	}

	[Fact]
	public void SpeedTiersSellInOrderAndSaveWholeSpeeds()
	{
		Coins.CoinsCount = 2000;
		PlayerPrefs.SetInt("StageOneIsDone", 1);
		PlayerPrefs.SetInt("StageTwoIsDone", 1);
		PlayerPrefs.SetInt("StageFourIsDone", 1);
		UpgradeFpsSpeed shop = SpeedShop();
		// Each tier adds 0.25 to the bar, and the first saves a whole forward speed of 20.
		shop.IncreaseFpsSpeed();
		Assert.Equal(0.25f, shop.FpsSpeedBar.fillAmount);
		Assert.Equal("1/4", shop.Text_SpeedUpgradingLevel.text);
		Assert.Equal(20, PlayerPrefs.GetInt("ForwardSpeed"));
		shop.IncreaseFpsSpeed();
		shop.IncreaseFpsSpeed();
		shop.IncreaseFpsSpeed();
		// Saved speeds drop the fraction: 22.82 is saved as 22 and 18.32 as 18.
		Assert.Equal(22.82f, ControlMe.forwardSpeed, 3);
		Assert.Equal(18.32f, ControlMe.backwardSpeed, 3);
		Assert.Equal(22, PlayerPrefs.GetInt("ForwardSpeed"));
		Assert.Equal(18, PlayerPrefs.GetInt("BackwardSpeed"));
		Assert.Equal(19, PlayerPrefs.GetInt("SidestepSpeed"));
		Assert.Equal(1, shop.FpsSpeedBar.fillAmount);
		Assert.Equal("4/4", shop.Text_SpeedUpgradingLevel.text);
		// Four tiers cost 100 + 200 + 300 + 400 = 1000, so 2000 coins leave 1000.
		Assert.Equal(1000, PlayerPrefs.GetInt("Coins"));

		// A fifth call is refused with the finished message and charges nothing.
		shop.IncreaseFpsSpeed();
		Assert.Equal(" UPGRADED HAS BEEN DONE ", shop.AvailabilityText.text);
		Assert.Equal(1000, Coins.CoinsCount);
	}

	/// <summary>
	/// Tiers 2, 3 and 4 need stages one, two and four in turn; the missing stage stops the shop at
	/// that tier.
	/// </summary>
	[Theory]
	[InlineData("StageOneIsDone", 1)]
	[InlineData("StageTwoIsDone", 2)]
	[InlineData("StageFourIsDone", 3)]
	public void SpeedTierRefusedUntilItsStageIsDone(string stage, int tiersBefore)
	{
		Coins.CoinsCount = 5000;
		foreach (string done in new[] { "StageOneIsDone", "StageTwoIsDone", "StageFourIsDone" }.Where(key => key != stage))
			PlayerPrefs.SetInt(done, 1);
		UpgradeFpsSpeed shop = SpeedShop();
		for (int i = 0; i < tiersBefore; i++)
			shop.IncreaseFpsSpeed();
		int coins = Coins.CoinsCount;
		shop.IncreaseFpsSpeed();
		Assert.Equal(" UNAVAILABLE NOW ", shop.AvailabilityText.text);
		Assert.Equal(coins, Coins.CoinsCount);
		Assert.Equal(tiersBefore + "/4", shop.Text_SpeedUpgradingLevel.text);
		Run(0.6f);
		Assert.Equal("  ", shop.AvailabilityText.text);
	}

	[Fact]
	public void SpeedTierRefusedWithoutCoins()
	{
		// With 50 coins the 100-coin first tier is refused and the forward speed stays at 18.
		Coins.CoinsCount = 50;
		UpgradeFpsSpeed shop = SpeedShop();
		shop.IncreaseFpsSpeed();
		Assert.Equal(" COINS ARE NOT ENOUGH ", shop.AvailabilityText.text);
		Assert.Equal(18, ControlMe.forwardSpeed);
	}

	[Fact]
	public void SpeedShopAwakeRestoresTheTier()
	{
		// With Speed0, Speed2 and Speed3 saved the level becomes 3, the highest one saved, and
		// only its flag stays set.
		PlayerPrefs.SetInt("Speed0", 1);
		PlayerPrefs.SetInt("Speed2", 1);
		PlayerPrefs.SetInt("Speed3", 1);
		PlayerPrefs.SetInt("ForwardSpeed", 22);
		PlayerPrefs.SetInt("JumpingBuyingDone", 1);
		UpgradeFpsSpeed shop = SpeedShop();
		Assert.Equal(3, shop.SpeedUpgradingLevel);
		Assert.Equal("3/4", shop.Text_SpeedUpgradingLevel.text);
		Assert.Equal(0.75f, shop.FpsSpeedBar.fillAmount);
		Assert.Equal(new[] { false, false, false, true, false }, shop.SpeedUpgradedAvailable);
		Assert.Equal(22, ControlMe.forwardSpeed);
		// The saved forward 22 is used, while the backward speed keeps its default of 13.6 because
		// no backward key was saved.
		Assert.Equal(13.6f, ControlMe.backwardSpeed);
		Assert.True(shop.JumpBuyingDone && shop.JumpingToggle.isOn);
	}

	[Fact]
	public void JumpingSellsOnceWhenAvailable()
	{
		// With 100 coins the 150-coin jump is first refused as unavailable and then, once
		// available, as too costly.
		Coins.CoinsCount = 100;
		UpgradeFpsSpeed shop = SpeedShop();
		shop.JumpingUpgrade();
		Assert.Equal(" UNAVAILABLE NOW ", shop.AvailabilityText.text);
		PlayerPrefs.SetInt("JummpingBuyingAvailable", 1);
		shop.JumpingUpgrade();
		Assert.Equal(100, Coins.CoinsCount);
		Assert.False(shop.JumpBuyingDone);

		Coins.CoinsCount = 400;
		// Two calls with 400 coins charge once, leaving 250.
		shop.JumpingUpgrade();
		shop.JumpingUpgrade();
		Assert.Equal(250, Coins.CoinsCount);
		Assert.Equal(250, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("JumpingBuyingDone"));
		Assert.True(Jumping.JumpingEnabled && shop.JumpingToggle.isOn);
	}

	[Fact]
	public void UnlockByTouchOrKeyMarksEveryStageAndMission()
	{
		UpgradeFpsSpeed shop = SpeedShop();
		// A touch at (20,20) marks all mission keys and stage five as done, but not the rating
		// panel key.
		Input.touches = new[] { Touch(20, 20, TouchPhase.Began) };
		Engine.Frame(0.02f);
		Assert.True(MissionKeys.All(key => PlayerPrefs.GetInt(key) == 1));
		Assert.Equal(1, PlayerPrefs.GetInt("StageFiveIsDone"));
		Assert.Equal(0, PlayerPrefs.GetInt("ViewRatingPanel"));

		PlayerPrefs.DeleteAll();
		// After DeleteAll, holding P sets the last mission key (index 44), the jump key and the
		// rating panel key.
		Input.heldKeys.Add(KeyCode.P);
		Engine.Frame(0.02f);
		Assert.Equal(1, PlayerPrefs.GetInt(MissionKeys[44]));
		Assert.Equal(1, PlayerPrefs.GetInt("JummpingBuyingAvailable"));
		Assert.Equal(1, PlayerPrefs.GetInt("ViewRatingPanel"));
	}

	UpgradeShootForce RangeShop()
	{
		UpgradeShootForce shop = Add<UpgradeShootForce>("UpgradeShootForce");
		// Prices 100 to 400 are the range tiers, 250 is the stronger rocket and 150 the scope.
		shop.NeededCoins = new[] { 100, 200, 300, 400, 250, 150 };
		shop.ShootForceMemory = "Range";
		shop.CoinsMemory = "Coins";
		shop.ForceUpgradedAvailable = new[] { true, false, false, false, false };
		shop.ForceMemoryUpgrading = new[] { "Range0", "Range1", "Range2", "Range3", "Range4" };
		shop.Bullet = Engine.Prefab("Rocket");
		shop.MissionDoneMemory = MissionKeys;
		shop.MissleForceToggle = Add<Toggle>("MissleForceToggle");
		shop.ScopeToggle = Add<Toggle>("ScopeToggle");
		shop.AvailabilityText = Add<Text>("Availability");
		shop.MissleRangeBar = Add<Image>("MissleRangeBar");
		shop.MissleRangeBar.fillAmount = 0;
		shop.Text_RangeUpgradingLevel = Add<Text>("RangeLevel");
		Engine.Frame(0.02f);
		return shop;
	}

	[Fact]
	public void RangeStepsAdd120_170_60_80AndSaveRangeAndCoins()
	{
		Coins.CoinsCount = 2000;
		PlayerPrefs.SetInt(MissionKeys[2], 1);
		PlayerPrefs.SetInt("StageOneIsDone", 1);
		PlayerPrefs.SetInt("StageTwoIsDone", 1);
		PlayerPrefs.SetInt("StageFourIsDone", 1);
		UpgradeShootForce shop = RangeShop();
		// From a base of 250 the steps add 120, 170, 60 and 80, giving 370, 540, 600 and 680.
		shop.IncreaseShootForce();
		Assert.Equal(370, MissleRange.Range);
		shop.IncreaseShootForce();
		Assert.Equal(540, MissleRange.Range);
		shop.IncreaseShootForce();
		shop.IncreaseShootForce();
		Assert.Equal(680, MissleRange.Range);
		Assert.Equal(680, PlayerPrefs.GetInt("Range"));
		// The four range tiers cost the same 1000 as the speed tiers, so 2000 coins leave 1000.
		Assert.Equal(1000, PlayerPrefs.GetInt("Coins"));
		Assert.Equal("4/4", shop.Text_RangeUpgradingLevel.text);
		Assert.Equal(1, shop.MissleRangeBar.fillAmount);

		shop.IncreaseShootForce();
		Assert.Equal(" UPGRADED HAS BEEN DONE ", shop.AvailabilityText.text);
		Assert.Equal(680, MissleRange.Range);
	}

	[Fact]
	public void RangeStepRefusedWithoutItsMissionOrCoins()
	{
		Coins.CoinsCount = 2000;
		UpgradeShootForce shop = RangeShop();
		// Without MissionKeys[2] the first tier is unavailable; with it, 50 coins are too few, and
		// the range stays at 250.
		shop.IncreaseShootForce();
		Assert.Equal(" UNAVAILABLE NOW ", shop.AvailabilityText.text);
		Coins.CoinsCount = 50;
		PlayerPrefs.SetInt(MissionKeys[2], 1);
		shop.IncreaseShootForce();
		Assert.Equal("COINS ARE NOT ENOUGH ", shop.AvailabilityText.text);
		Assert.Equal(250, MissleRange.Range);
	}

	[Fact]
	public void DevelopedRocketNeedsStageTwoAndSellsOnce()
	{
		Coins.CoinsCount = 1000;
		UpgradeShootForce shop = RangeShop();
		// Without stage two the rocket keeps its "RBG" tag.
		shop.IncreaseBulletForce();
		Assert.Equal(" UNAVAILABLE NOW ", shop.AvailabilityText.text);
		Assert.Equal("RBG", shop.Bullet.tag);

		PlayerPrefs.SetInt("StageTwoIsDone", 1);
		// Two calls charge the 250 price once, leaving 750, and re-tag the prefab "Developed RBG".
		shop.IncreaseBulletForce();
		shop.IncreaseBulletForce();
		Assert.Equal("Developed RBG", shop.Bullet.tag);
		Assert.Equal(1, PlayerPrefs.GetInt("RbgDevelopedMem"));
		Assert.Equal(750, Coins.CoinsCount);
		Assert.Equal(750, PlayerPrefs.GetInt("Coins"));
		Assert.True(shop.MissleForceToggle.isOn);
	}

	[Fact]
	public void ScopeSellsOnlyWhenAvailable()
	{
		Coins.CoinsCount = 1000;
		UpgradeShootForce shop = RangeShop();
		shop.BuyScopeTarget();
		Assert.Equal(" UNAVAILABLE NOW ", shop.AvailabilityText.text);

		PlayerPrefs.SetInt("ScopeAvailability", 1);
		// Two calls charge the 150 scope price once, leaving 850.
		shop.BuyScopeTarget();
		shop.BuyScopeTarget();
		Assert.Equal(1, PlayerPrefs.GetInt("ScopeBuyingDone"));
		Assert.True(shop.ScopeToggle.isOn);
		Assert.Equal(850, Coins.CoinsCount);
		Assert.Equal(850, PlayerPrefs.GetInt("Coins"));
	}

	[Fact]
	public void RangeShopAwakeRestoresTogglesBarLevelTagAndRange()
	{
		// At startup the shop restores the saved range, the rocket tag, both toggles and level 2
		// from Range2, the highest saved tier.
		PlayerPrefs.SetInt("RbgDevelopedMem", 1);
		PlayerPrefs.SetInt("ScopeBuyingDone", 1);
		PlayerPrefs.SetInt("Range", 540);
		PlayerPrefs.SetInt("Range0", 1);
		PlayerPrefs.SetInt("Range2", 1);
		UpgradeShootForce shop = RangeShop();
		Assert.Equal(540, MissleRange.Range);
		Assert.Equal("Developed RBG", shop.Bullet.tag);
		Assert.True(UpgradeShootForce.RbgDeveloped && shop.MissleForceToggle.isOn && shop.ScopeToggle.isOn);
		Assert.Equal("2/4", shop.Text_RangeUpgradingLevel.text);
		Assert.Equal(0.5f, shop.MissleRangeBar.fillAmount);
		Assert.Equal(new[] { false, false, true, false, false }, shop.ForceUpgradedAvailable);
	}

	[Fact]
	public void ArrowsPageThroughTheSixPanelsAndHoldAtTheEnds()
	{
		// Fields are set by reflection because both arrow components have panel and button fields
		// named after the objects they point to.
		GameObject[] panels = new[] { "Speed", "MissleRange", "Scope", "MissleForce", "Crouching", "Jumping" }.Select(name => Obj(name + "Panel")).ToArray();
		GameObject rightButton = Obj("RightArrowBTN"), leftButton = Obj("LiftArrowBTN");
		RightArrow right = Add<RightArrow>("RightArrow");
		liftArrow left = Add<liftArrow>("LiftArrow");
		foreach (Component arrow in new Component[] { right, left })
		{
			foreach (string field in new[] { "SpeedPanel", "MissleRangePanel", "ScopePanel", "MissleForcePanel", "CrouchingPanel", "JumpingPanel" })
				arrow.GetType().GetField(field).SetValue(arrow, panels.Single(panel => panel.name == field));
			arrow.GetType().GetField("RightArrowBTN").SetValue(arrow, rightButton);
			arrow.GetType().GetField("LiftArrowBTN").SetValue(arrow, leftButton);
		}
		Engine.Frame(0.02f);
		Assert.Equal(new[] { true, false, false, false, false, false }, panels.Select(panel => panel.active));
		Assert.False(leftButton.active);

		// PanelNum is static and shared by both arrows, so the left arrow's presses start from
		// where the right arrow stopped.
		right.AddOne();
		Assert.True(leftButton.active && panels[1].active && !panels[0].active);
		// Six right presses from panel 0 stop at 5, hide the right button, and show only the last
		// panel.
		for (int i = 0; i < 5; i++)
			right.AddOne();
		Assert.Equal(5, RightArrow.PanelNum);
		Assert.Equal(new[] { false, false, false, false, false, true }, panels.Select(panel => panel.active));
		Assert.False(rightButton.active);

		left.DecreaseOne();
		Assert.True(rightButton.active && panels[4].active && !panels[5].active);
		// Six left presses from 5 stop at 0 and hide the left button.
		for (int i = 0; i < 5; i++)
			left.DecreaseOne();
		Assert.Equal(0, RightArrow.PanelNum);
		Assert.Equal(new[] { true, false, false, false, false, false }, panels.Select(panel => panel.active));
		Assert.False(leftButton.active);
	}

	[Fact]
	public void SavedUpgradesApplyAtALevelsStart()
	{
		// A saved range of 600 and forward speed of 25 apply, the too-low backward 5 is ignored,
		// and the sidestep speed stays at 16.5.
		PlayerPrefs.SetInt("Range", 600);
		PlayerPrefs.SetInt("ForwardSpeed", 25);
		PlayerPrefs.SetInt("BackwardSpeed", 5);
		PlayerPrefs.SetInt("Speed0", 1);
		PlayerPrefs.SetInt("Speed2", 1);
		ShootForceMem saved = Add<ShootForceMem>("ShootForceMem");
		saved.FpsSpeedMemory = new[] { "ForwardSpeed", "BackwardSpeed", "SidestepSpeed" };
		saved.ShootForceMemory = "Range";
		saved.SpeedUpgradedAvailable = new[] { true, false, false, false, false };
		saved.SpeedMemoryUpgrading = new[] { "Speed0", "Speed1", "Speed2", "Speed3", "Speed4" };
		Engine.Frame(0.02f);
		Assert.Equal(600, MissleRange.Range);
		Assert.Equal(25, ControlMe.forwardSpeed);
		Assert.Equal(13.6f, ControlMe.backwardSpeed);
		Assert.Equal(16.5f, ControlMe.sidestepSpeed);
		Assert.Equal(new[] { false, false, true, false, false }, saved.SpeedUpgradedAvailable);
	}

	[Fact]
	public void SavedRangeMissingKeepsTheRange()
	{
		ShootForceMem saved = Add<ShootForceMem>("ShootForceMem");
		saved.FpsSpeedMemory = new[] { "ForwardSpeed", "BackwardSpeed", "SidestepSpeed" };
		saved.ShootForceMemory = "Range";
		// With no range saved it stays at 250, and with Speed4 saved every flag ends false,
		// including the two set true before the frame.
		saved.SpeedUpgradedAvailable = new bool[5];
		saved.SpeedMemoryUpgrading = new[] { "Speed0", "Speed1", "Speed2", "Speed3", "Speed4" };
		PlayerPrefs.SetInt("Speed4", 1);
		saved.SpeedUpgradedAvailable[3] = saved.SpeedUpgradedAvailable[4] = true;
		Engine.Frame(0.02f);
		Assert.Equal(250, MissleRange.Range);
		Assert.Equal(new bool[5], saved.SpeedUpgradedAvailable);
	}

	[Fact]
	public void StageLocksHideForDoneMissions()
	{
		// Missions 0, 3 and 7 are done, so locks 0, 3 and 7 are hidden and the rest stay shown.
		foreach (int done in new[] { 0, 3, 7 })
			PlayerPrefs.SetInt(MissionKeys[done], 1);
		LockedTexturesRemover locks = Add<LockedTexturesRemover>("Locks");
		locks.MissionDoneMemory = MissionKeys;
		locks.Locked_Textures_St1 = Enumerable.Range(0, 8).Select(i => Obj("Lock" + i)).ToArray();
		Engine.Frame(0.02f);
		Assert.Equal(new[] { false, true, true, false, true, true, true, false }, locks.Locked_Textures_St1.Select(lockTexture => lockTexture.active));
	}
}
