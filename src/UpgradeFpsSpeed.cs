/*
 * Sells four tiers of player movement-speed upgrades and a jump unlock for coins, and stores every
 * result in PlayerPrefs. Awake reads those keys back to restore the jump toggle, the saved speeds
 * on the static ControlMe fields, and the progress bar and level text. IncreaseFpsSpeed walks the
 * SpeedUpgradedAvailable flags to pick the next tier, and from the second tier on each purchase
 * also needs a stage-completion key. A failed attempt shows a message in AvailabilityText, which
 * HideAvailabilityText clears half a second later. Update sets the stage and mission keys in bulk
 * while P is held or when SubmitPlayrPrefs is touched.
 */
using UnityEngine;

[System.Serializable]
public class UpgradeFpsSpeed : MonoBehaviour {
	
	/// <summary>
	/// Screen-space GUI texture whose area, tested with HitTest in Update, triggers the bulk unlock
	/// on touch.
	/// </summary>
	public GUITexture SubmitPlayrPrefs;
    /// <summary>
    /// Coin prices: indices 0 to 3 are the four speed tiers in order and index 5 is the jump
    /// unlock, so the array needs at least six entries.
    /// </summary>
    public int[] NeededCoins;
    /// <summary>
    /// PlayerPrefs keys for forward, backward and sidestep speed, in that order. The speeds are
    /// saved as truncated ints.
    /// </summary>
    public string[] FpsSpeedMemory;
    public string CoinsMemory;
	/// <summary>
	/// One flag per tier, five entries in all. A purchase clears the current flag and sets the
	/// next, and Awake rebuilds the flags from SpeedMemoryUpgrading. IncreaseFpsSpeed never reads
	/// index 4.
	/// </summary>
	public bool[] SpeedUpgradedAvailable;
    /// <summary>
    /// Progress keys. Buying tier n writes entries n-1 and n, so after tier 1 entries 0 and 1 are
    /// 1, and after tier 2 entry 2 is 1 as well.
    /// </summary>
    public string[] SpeedMemoryUpgrading;
    public UnityEngine.UI.Image FpsSpeedBar;
    public UnityEngine.UI.Text AvailabilityText;
    public bool JumpBuyingDone;
    public UnityEngine.UI.Toggle JumpingToggle;
    /// <summary>
    /// Update writes indices 0 to 44, so fewer than 45 entries throws IndexOutOfRangeException when
    /// either unlock path runs.
    /// </summary>
    public string[] MissionDoneMemory;
    public UnityEngine.UI.Text Text_SpeedUpgradingLevel;
    /// <summary>
    /// Current tier, from 0 to 4, shown as n/4 in Text_SpeedUpgradingLevel.
    /// </summary>
    public int SpeedUpgradingLevel;
	public void Update () 
	{
		
		// GetKey is true on every frame P is held, so these writes repeat each frame. This branch
		// also sets ViewRatingPanel.
		if(Input.GetKey(KeyCode.P))
		{
			Debug.Log ("fdf");
			PlayerPrefs.SetInt ("StageOneIsDone",1);
			PlayerPrefs.SetInt ("CrouchBuyingAvailable",1);
			PlayerPrefs.SetInt ("StageTwoIsDone",1);
			PlayerPrefs.SetInt ("JummpingBuyingAvailable",1);
			PlayerPrefs.SetInt ("StageThreeIsDone",1);
			PlayerPrefs.SetInt ("ScopeAvailability",1);
			PlayerPrefs.SetInt ("StageFourIsDone",1);
			PlayerPrefs.SetInt ("StageFiveIsDone",1);
			PlayerPrefs.SetInt ("ViewRatingPanel",1);
			PlayerPrefs.SetInt (MissionDoneMemory[0],1);
			PlayerPrefs.SetInt (MissionDoneMemory[1],1);
			PlayerPrefs.SetInt (MissionDoneMemory[2],1);
			PlayerPrefs.SetInt (MissionDoneMemory[3],1);
			PlayerPrefs.SetInt (MissionDoneMemory[4],1);
			PlayerPrefs.SetInt (MissionDoneMemory[5],1);
			PlayerPrefs.SetInt (MissionDoneMemory[6],1);
			PlayerPrefs.SetInt (MissionDoneMemory[7],1);
			PlayerPrefs.SetInt (MissionDoneMemory[8],1);
			PlayerPrefs.SetInt (MissionDoneMemory[9],1);
			PlayerPrefs.SetInt (MissionDoneMemory[10],1);
			PlayerPrefs.SetInt (MissionDoneMemory[11],1);
			PlayerPrefs.SetInt (MissionDoneMemory[12],1);
			PlayerPrefs.SetInt (MissionDoneMemory[13],1);
			PlayerPrefs.SetInt (MissionDoneMemory[14],1);
			PlayerPrefs.SetInt (MissionDoneMemory[15],1);
			PlayerPrefs.SetInt (MissionDoneMemory[16],1);
			PlayerPrefs.SetInt (MissionDoneMemory[17],1);
			PlayerPrefs.SetInt (MissionDoneMemory[18],1);
			PlayerPrefs.SetInt (MissionDoneMemory[19],1);
			PlayerPrefs.SetInt (MissionDoneMemory[20],1);
			PlayerPrefs.SetInt (MissionDoneMemory[21],1);
			PlayerPrefs.SetInt (MissionDoneMemory[22],1);
			PlayerPrefs.SetInt (MissionDoneMemory[23],1);
			PlayerPrefs.SetInt (MissionDoneMemory[24],1);
			PlayerPrefs.SetInt (MissionDoneMemory[25],1);
			PlayerPrefs.SetInt (MissionDoneMemory[26],1);
			PlayerPrefs.SetInt (MissionDoneMemory[27],1);
			PlayerPrefs.SetInt (MissionDoneMemory[28],1);
			PlayerPrefs.SetInt (MissionDoneMemory[29],1);
			PlayerPrefs.SetInt (MissionDoneMemory[30],1);
			PlayerPrefs.SetInt (MissionDoneMemory[31],1);
			PlayerPrefs.SetInt (MissionDoneMemory[32],1);
			PlayerPrefs.SetInt (MissionDoneMemory[33],1);
			PlayerPrefs.SetInt (MissionDoneMemory[34],1);
			PlayerPrefs.SetInt (MissionDoneMemory[35],1);
			PlayerPrefs.SetInt (MissionDoneMemory[36],1);
			PlayerPrefs.SetInt (MissionDoneMemory[37],1);
			PlayerPrefs.SetInt (MissionDoneMemory[38],1);
			PlayerPrefs.SetInt (MissionDoneMemory[39],1);
			PlayerPrefs.SetInt (MissionDoneMemory[40],1);
			PlayerPrefs.SetInt (MissionDoneMemory[41],1);
			PlayerPrefs.SetInt (MissionDoneMemory[42],1);
			PlayerPrefs.SetInt (MissionDoneMemory[43],1);
			PlayerPrefs.SetInt (MissionDoneMemory[44],1);
			
		}
		
		// The for loop's body is the two nested ifs below. Only a touch in its Began phase that
		// lands on SubmitPlayrPrefs writes the keys, so a held finger fires once, not every frame.
		if (Input.touches.Length >= 1)
		{
			for(int i = 0; i < Input.touchCount; i++ )
			
				if(Input.GetTouch(i).phase == TouchPhase.Began)
			
			if(SubmitPlayrPrefs.HitTest(Input.GetTouch(i).position))
			{
				// Same keys as the P branch except ViewRatingPanel, which is not set here.
				PlayerPrefs.SetInt ("StageOneIsDone",1);
				PlayerPrefs.SetInt ("CrouchBuyingAvailable",1);
				PlayerPrefs.SetInt ("StageTwoIsDone",1);
				PlayerPrefs.SetInt ("JummpingBuyingAvailable",1);
				PlayerPrefs.SetInt ("StageThreeIsDone",1);
				PlayerPrefs.SetInt ("ScopeAvailability",1);
				PlayerPrefs.SetInt ("StageFourIsDone",1);
				PlayerPrefs.SetInt ("StageFiveIsDone",1);
				PlayerPrefs.SetInt (MissionDoneMemory[0],1);
				PlayerPrefs.SetInt (MissionDoneMemory[1],1);
				PlayerPrefs.SetInt (MissionDoneMemory[2],1);
				PlayerPrefs.SetInt (MissionDoneMemory[3],1);
				PlayerPrefs.SetInt (MissionDoneMemory[4],1);
				PlayerPrefs.SetInt (MissionDoneMemory[5],1);
				PlayerPrefs.SetInt (MissionDoneMemory[6],1);
				PlayerPrefs.SetInt (MissionDoneMemory[7],1);
				PlayerPrefs.SetInt (MissionDoneMemory[8],1);
				PlayerPrefs.SetInt (MissionDoneMemory[9],1);
				PlayerPrefs.SetInt (MissionDoneMemory[10],1);
				PlayerPrefs.SetInt (MissionDoneMemory[11],1);
				PlayerPrefs.SetInt (MissionDoneMemory[12],1);
				PlayerPrefs.SetInt (MissionDoneMemory[13],1);
				PlayerPrefs.SetInt (MissionDoneMemory[14],1);
				PlayerPrefs.SetInt (MissionDoneMemory[15],1);
				PlayerPrefs.SetInt (MissionDoneMemory[16],1);
				PlayerPrefs.SetInt (MissionDoneMemory[17],1);
				PlayerPrefs.SetInt (MissionDoneMemory[18],1);
				PlayerPrefs.SetInt (MissionDoneMemory[19],1);
				PlayerPrefs.SetInt (MissionDoneMemory[20],1);
				PlayerPrefs.SetInt (MissionDoneMemory[21],1);
				PlayerPrefs.SetInt (MissionDoneMemory[22],1);
				PlayerPrefs.SetInt (MissionDoneMemory[23],1);
				PlayerPrefs.SetInt (MissionDoneMemory[24],1);
				PlayerPrefs.SetInt (MissionDoneMemory[25],1);
				PlayerPrefs.SetInt (MissionDoneMemory[26],1);
				PlayerPrefs.SetInt (MissionDoneMemory[27],1);
				PlayerPrefs.SetInt (MissionDoneMemory[28],1);
				PlayerPrefs.SetInt (MissionDoneMemory[29],1);
				PlayerPrefs.SetInt (MissionDoneMemory[30],1);
				PlayerPrefs.SetInt (MissionDoneMemory[31],1);
				PlayerPrefs.SetInt (MissionDoneMemory[32],1);
				PlayerPrefs.SetInt (MissionDoneMemory[33],1);
				PlayerPrefs.SetInt (MissionDoneMemory[34],1);
				PlayerPrefs.SetInt (MissionDoneMemory[35],1);
				PlayerPrefs.SetInt (MissionDoneMemory[36],1);
				PlayerPrefs.SetInt (MissionDoneMemory[37],1);
				PlayerPrefs.SetInt (MissionDoneMemory[38],1);
				PlayerPrefs.SetInt (MissionDoneMemory[39],1);
				PlayerPrefs.SetInt (MissionDoneMemory[40],1);
				PlayerPrefs.SetInt (MissionDoneMemory[41],1);
				PlayerPrefs.SetInt (MissionDoneMemory[42],1);
				PlayerPrefs.SetInt (MissionDoneMemory[43],1);
				PlayerPrefs.SetInt (MissionDoneMemory[44],1);
			}
			}
	}		
	
	
	public void Awake()
	{
		// GetInt returns 0 for a missing key, so on a fresh save the jump stays locked and none of
		// the tier blocks below run.
		if( PlayerPrefs.GetInt ("JumpingBuyingDone") == 1)
		{
            JumpBuyingDone = true;
            JumpingToggle.isOn = true;
        }
        // Saved speeds only raise the static ControlMe values and never lower them. For example, a
        // stored 12 replaces a current 10, but is ignored if the current value is 12.5.
        if (PlayerPrefs.GetInt(FpsSpeedMemory[0]) > ControlMe.forwardSpeed)
            ControlMe.forwardSpeed = PlayerPrefs.GetInt(FpsSpeedMemory[0]);
        if (PlayerPrefs.GetInt(FpsSpeedMemory[1]) > ControlMe.backwardSpeed)
            ControlMe.backwardSpeed = PlayerPrefs.GetInt(FpsSpeedMemory[1]);
        if (PlayerPrefs.GetInt(FpsSpeedMemory[2]) > ControlMe.sidestepSpeed)
            ControlMe.sidestepSpeed = PlayerPrefs.GetInt(FpsSpeedMemory[2]);
		// These blocks run in ascending order and each one overwrites the last, so the highest
		// stored key wins. Entry 1 is not checked because tier 1 always writes it together with
		// entry 0. For example, after tier 2 entries 0, 1 and 2 are 1: this block sets level 1,
		// then the entry-2 block replaces it with level 2.
		if(PlayerPrefs.GetInt(SpeedMemoryUpgrading[0]) == 1 )
		{ 
			SpeedUpgradingLevel = 1;
            SpeedUpgradedAvailable[0] = false;
            SpeedUpgradedAvailable[1] = true;
            FpsSpeedBar.fillAmount = 0.25f;
            Text_SpeedUpgradingLevel.text = SpeedUpgradingLevel + "/4";
			
		}
		if(PlayerPrefs.GetInt(SpeedMemoryUpgrading[2]) == 1 )
		{ 
			SpeedUpgradingLevel = 2;
            SpeedUpgradedAvailable[1] = false;
            SpeedUpgradedAvailable[2] = true;
            FpsSpeedBar.fillAmount = 0.5f;
            Text_SpeedUpgradingLevel.text = SpeedUpgradingLevel + "/4";
			
		}
		if(PlayerPrefs.GetInt(SpeedMemoryUpgrading[3]) == 1 )
		{ 
			SpeedUpgradingLevel = 3;
            SpeedUpgradedAvailable[2] = false;
            SpeedUpgradedAvailable[3] = true;
            FpsSpeedBar.fillAmount = 0.75f;
            Text_SpeedUpgradingLevel.text = SpeedUpgradingLevel + "/4";
			
		}
		// At level 4 both remaining flags read by IncreaseFpsSpeed end up false, so later calls
		// reach its final else.
		if(PlayerPrefs.GetInt(SpeedMemoryUpgrading[4]) == 1 )
		{ 
			SpeedUpgradingLevel = 4;
            SpeedUpgradedAvailable[3] = false; 
			SpeedUpgradedAvailable[4] = false;
            FpsSpeedBar.fillAmount = 1f;
            Text_SpeedUpgradingLevel.text = SpeedUpgradingLevel + "/4";
		}
	}		
	
	/// <summary>
	/// Buys the jump unlock once. It needs JummpingBuyingAvailable (spelled as Update writes it) to
	/// be 1, the jump not yet bought, and at least NeededCoins[5] coins. If the key is set but a
	/// check fails, nothing is shown.
	/// </summary>
	public void JumpingUpgrade()
	{
        if (PlayerPrefs.GetInt("JummpingBuyingAvailable") == 1)
        {
            if (!(JumpBuyingDone) && Coins.CoinsCount >= NeededCoins[5])
            {
                Coins.CoinsCount = Coins.CoinsCount - NeededCoins[5];
                // The new coin total is saved right after the deduction. The purchase is then
                // stored under JumpingBuyingDone, the key Awake reads.
                PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                
                JumpingToggle.isOn = true;
                PlayerPrefs.SetInt("JumpingBuyingDone", 1);
                // Turns jumping on at once through the static flag, while the saved key restores
                // the toggle on the next Awake.
                Jumping.JumpingEnabled = true;
                JumpBuyingDone = true;
            }
        }
        else if (PlayerPrefs.GetInt("JummpingBuyingAvailable") != 1)
        {
            AvailabilityText.text = " UNAVAILABLE NOW ";
            Invoke("HideAvailabilityText", 0.5f);
        }
    }

    /// <summary>
    /// Each call acts on the first branch whose condition holds, so tiers can only be bought in
    /// order. A coin shortage or a missing stage key only shows a message for half a second.
    /// </summary>
    public void IncreaseFpsSpeed()
    {

        // Tier 1 has no stage gate. If this test fails while tier 1 is undone, coins are already
        // at least NeededCoins[0], so the purchase below goes through.
        if (Coins.CoinsCount < NeededCoins[0] && PlayerPrefs.GetInt("FirstSpeedUpgradedDone") != 1)
        {
            AvailabilityText.text = " COINS ARE NOT ENOUGH ";
            Invoke("HideAvailabilityText", 0.5f);
            Debug.Log("First Upgrade ");
        }
        else if (SpeedUpgradedAvailable[0] && PlayerPrefs.GetInt("FirstSpeedUpgradedDone") != 1)
        {
            if (Coins.CoinsCount >= NeededCoins[0])
            {
                // Tier 1 adds 2, 2 and 1.0001 to the forward, backward and sidestep speeds. The
                // values are saved truncated: forward 10.5 becomes 12.5 and is stored as 12.
                ControlMe.forwardSpeed = ControlMe.forwardSpeed + 2f;
                ControlMe.backwardSpeed = ControlMe.backwardSpeed + 2f;
                ControlMe.sidestepSpeed = ControlMe.sidestepSpeed + 1.0001f;
                FpsSpeedBar.fillAmount = 0.25f;
                SpeedUpgradingLevel++;
                Text_SpeedUpgradingLevel.text = SpeedUpgradingLevel + "/4";
                Coins.CoinsCount = Coins.CoinsCount - NeededCoins[0];
                PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                PlayerPrefs.SetInt(FpsSpeedMemory[0], (int)ControlMe.forwardSpeed);
                PlayerPrefs.SetInt(FpsSpeedMemory[1], (int)ControlMe.backwardSpeed);
                PlayerPrefs.SetInt(FpsSpeedMemory[2], (int)ControlMe.sidestepSpeed);
                SpeedUpgradedAvailable[0] = false;
                // Writing entries 0 and 1 together is what lets Awake treat entry 0 alone as level
                // 1.
                PlayerPrefs.SetInt(SpeedMemoryUpgrading[0], 1);
                SpeedUpgradedAvailable[1] = true;
                PlayerPrefs.SetInt(SpeedMemoryUpgrading[1], 1);
                PlayerPrefs.SetInt("FirstSpeedUpgradedDone", 1);
            }
        }

        else if (SpeedUpgradedAvailable[1] && PlayerPrefs.GetInt("SecondSpeedUpgradedDone") != 1)
        {
            // The two messages and the purchase test below are separate ifs, so a failed check
            // shows one message (coins checked first) and the purchase test then also fails.
            if (Coins.CoinsCount < NeededCoins[1])
            {
                AvailabilityText.text = " COINS ARE NOT ENOUGH ";
                Invoke("HideAvailabilityText", 0.5f);
            }
            else if (PlayerPrefs.GetInt("StageOneIsDone") != 1)
            {
                AvailabilityText.text = " UNAVAILABLE NOW ";
                Invoke("HideAvailabilityText", 0.5f);
            }

            // Tier 2 also needs StageOneIsDone, and it adds 1 to each speed.
            if (Coins.CoinsCount >= NeededCoins[1] && PlayerPrefs.GetInt("SecondSpeedUpgradedDone") != 1 && PlayerPrefs.GetInt("StageOneIsDone") == 1)
            {
                ControlMe.forwardSpeed = ControlMe.forwardSpeed + 1f;
                ControlMe.backwardSpeed = ControlMe.backwardSpeed + 1f;
                ControlMe.sidestepSpeed = ControlMe.sidestepSpeed + 1f;
                FpsSpeedBar.fillAmount = 0.5f;
                SpeedUpgradingLevel++;
                Text_SpeedUpgradingLevel.text = SpeedUpgradingLevel + "/4";
                Coins.CoinsCount = Coins.CoinsCount - NeededCoins[1];
                PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                PlayerPrefs.SetInt(FpsSpeedMemory[0], (int)ControlMe.forwardSpeed);
                PlayerPrefs.SetInt(FpsSpeedMemory[1], (int)ControlMe.backwardSpeed);
                PlayerPrefs.SetInt(FpsSpeedMemory[2], (int)ControlMe.sidestepSpeed);
                SpeedUpgradedAvailable[1] = false;
                PlayerPrefs.SetInt(SpeedMemoryUpgrading[1], 1);
                SpeedUpgradedAvailable[2] = true;
                PlayerPrefs.SetInt(SpeedMemoryUpgrading[2], 1);
                PlayerPrefs.SetInt("SecondSpeedUpgradedDone", 1);
                Debug.Log("second");
            }
        }
        else if (SpeedUpgradedAvailable[2])
        {
            // Tier 3 needs StageTwoIsDone and adds 1.1, 1 and 0.5. Its done-key check appears only
            // in the coin message and the purchase test.
            if (Coins.CoinsCount < NeededCoins[2] && PlayerPrefs.GetInt("ThirdSpeedUpgradedDone") != 1)
            {
                AvailabilityText.text = " COINS ARE NOT ENOUGH  ";
                Invoke("HideAvailabilityText", 0.5f);
                Debug.Log("Third Upgrade ");
            }
            else if (PlayerPrefs.GetInt("StageTwoIsDone") != 1)
            {
                AvailabilityText.text = " UNAVAILABLE NOW ";
                Invoke("HideAvailabilityText", 0.5f);
                Debug.Log("Third");
            }

            if (Coins.CoinsCount >= NeededCoins[2] && PlayerPrefs.GetInt("ThirdSpeedUpgradedDone") != 1 && PlayerPrefs.GetInt("StageTwoIsDone") == 1)
            {
                ControlMe.forwardSpeed = ControlMe.forwardSpeed + 1.1f;
                ControlMe.backwardSpeed = ControlMe.backwardSpeed + 1f;
                ControlMe.sidestepSpeed = ControlMe.sidestepSpeed + 0.5f;
                FpsSpeedBar.fillAmount = 0.75f;
                SpeedUpgradingLevel++;
                Text_SpeedUpgradingLevel.text = SpeedUpgradingLevel + "/4";
                Coins.CoinsCount = Coins.CoinsCount - NeededCoins[2];
                PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                PlayerPrefs.SetInt(FpsSpeedMemory[0], (int)ControlMe.forwardSpeed);
                PlayerPrefs.SetInt(FpsSpeedMemory[1], (int)ControlMe.backwardSpeed);
                PlayerPrefs.SetInt(FpsSpeedMemory[2], (int)ControlMe.sidestepSpeed);
                SpeedUpgradedAvailable[2] = false;
                PlayerPrefs.SetInt(SpeedMemoryUpgrading[2], 1);
                SpeedUpgradedAvailable[3] = true;
                PlayerPrefs.SetInt(SpeedMemoryUpgrading[3], 1);
                PlayerPrefs.SetInt("ThirdSpeedUpgradedDone", 1);
                Debug.Log("Third");
            }
        }
        else if (SpeedUpgradedAvailable[3])
        {
            Debug.Log("Fourth");
            // Tier 4 is gated by StageFourIsDone and adds 0.72, 0.72 and 0.0001. With truncated
            // saving, forward 14.1 becomes 14.82 and is stored as 14.
            if (Coins.CoinsCount < NeededCoins[3] && PlayerPrefs.GetInt("FourthSpeedUpgradedDone") != 1)
            {
                AvailabilityText.text = " COINS ARE NOT ENOUGH  ";
                Invoke("HideAvailabilityText", 0.5f);
                Debug.Log("Fourth");
            }
            else if (PlayerPrefs.GetInt("StageFourIsDone") != 1)
            {
                AvailabilityText.text = " UNAVAILABLE NOW ";
                Invoke("HideAvailabilityText", 0.5f);
                Debug.Log("Fourth");
            }
            if (Coins.CoinsCount >= NeededCoins[3] && PlayerPrefs.GetInt("FourthSpeedUpgradedDone") != 1)
            {
                Debug.Log("Fourth");
                // The stage test is nested here, so with enough coins but StageFourIsDone unset,
                // only the message above appears.
                if (PlayerPrefs.GetInt("StageFourIsDone") == 1)
                {
                    Debug.Log("Fourth");
                    ControlMe.forwardSpeed = ControlMe.forwardSpeed + 0.72f;
                    ControlMe.backwardSpeed = ControlMe.backwardSpeed + 0.72f;
                    ControlMe.sidestepSpeed = ControlMe.sidestepSpeed + 0.0001f;
                    FpsSpeedBar.fillAmount = 1f;
                    SpeedUpgradingLevel++;
                    Text_SpeedUpgradingLevel.text = SpeedUpgradingLevel + "/4";
                    Coins.CoinsCount = Coins.CoinsCount - NeededCoins[3];
                    PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                    PlayerPrefs.SetInt(FpsSpeedMemory[0], (int)ControlMe.forwardSpeed);
                    PlayerPrefs.SetInt(FpsSpeedMemory[1], (int)ControlMe.backwardSpeed);
                    PlayerPrefs.SetInt(FpsSpeedMemory[2], (int)ControlMe.sidestepSpeed);
                    SpeedUpgradedAvailable[3] = false;
                    PlayerPrefs.SetInt(SpeedMemoryUpgrading[3], 1);
                    // Setting only flag 4 leaves flags 0 to 3 false, so the next call falls
                    // through to the final else.
                    SpeedUpgradedAvailable[4] = true;
                    PlayerPrefs.SetInt(SpeedMemoryUpgrading[4], 1);
                    PlayerPrefs.SetInt("FourthSpeedUpgradedDone", 1);
                }

            }

        }
        else
        {
            // Reached when no earlier branch applies, as after the fourth purchase.
            AvailabilityText.text = " UPGRADED HAS BEEN DONE ";
            Invoke("HideAvailabilityText", 0.5f);

        }

    }
    /// <summary>
    /// Called by name through Invoke after 0.5 s, so renaming it breaks those calls. It leaves two
    /// spaces rather than an empty string.
    /// </summary>
    public void HideAvailabilityText()
    {
        AvailabilityText.text = "  ";
    }
	/// <summary>
	/// Logs only the forward speed.
	/// </summary>
	public void ShowSpeeds()
	{
		Debug.Log("Speeds = "+ControlMe.forwardSpeed);
	}
}
