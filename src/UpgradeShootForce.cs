using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shop for the range, bullet and scope upgrades. Purchases are stored in PlayerPrefs so they
/// survive between sessions, and Awake rebuilds the toggles, bar and level text from those keys.
/// </summary>
public class UpgradeShootForce : MonoBehaviour
{
    /// <summary>
    /// Indices 0 to 3 are the four range upgrade prices, 4 is the developed bullet and 5 is the
    /// scope.
    /// </summary>
    public int[] NeededCoins;
    public string ShootForceMemory;//Store the range inside this string to reuse it again after level has been finished
    public string CoinsMemory;//String for saving coins
    /// <summary>
    /// Only the first true entry, checked from index 0 upward, decides which range upgrade
    /// IncreaseShootForce offers next. When none is true the shop reports the upgrades as done.
    /// </summary>
    public bool[] ForceUpgradedAvailable;
    public string[] ForceMemoryUpgrading;
    public GUISkin myGUI;

    public GameObject Bullet;
    public static bool RbgDeveloped;
    public string[] MissionDoneMemory;
    public bool ScopeeBuying;
    public Scrollbar ShootForce_ScrollBar;
    public Toggle MissleForceToggle;
    public Toggle ScopeToggle;
    public GUISkin CoinsSkin;
    public Text AvailabilityText;
    public Image MissleRangeBar;
    public Text Text_RangeUpgradingLevel;
    public int RangeUpgradingLevel;

    public void BuyScopeTarget() //=-)  This function is used to buy  a  "scope"
    {
        // The purchase needs ScopeAvailability set to 1 by something outside this class. A missing
        // key reads as 0, so the scope stays unavailable until it is set.
        if (PlayerPrefs.GetInt("ScopeAvailability") != 1)
        {
            AvailabilityText.text = " UNAVAILABLE NOW ";
            Invoke("HideAvailabilityText", 0.5f);
        }

        else if (Coins.CoinsCount < NeededCoins[5])
        {
            AvailabilityText.text = " COINS ARE NOT ENOUGH ";
            Invoke("HideAvailabilityText", 0.5f);
        }

        else if (ScopeeBuying != true && PlayerPrefs.GetInt("ScopeAvailability") == 1 && Coins.CoinsCount >= NeededCoins[5])
        {
            // As with the range upgrades, the reduced coin count is saved with the purchase.
            Coins.CoinsCount -= NeededCoins[5];
            PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
            ScopeToggle.isOn = true;
            ScopeeBuying = true;
            PlayerPrefs.SetInt("ScopeBuyingDone", 1);
        }
    }

    public void HideAvailabilityText()
    {
        AvailabilityText.text = "  ";
    }

    public void Awake()
    {
        if (PlayerPrefs.GetInt("StageTwoIsDone") == 1)
        {
            MissleForceToggle.isOn = true;
        }

        else
        {
            MissleForceToggle.isOn = false;
        }

        if (PlayerPrefs.GetInt("ScopeBuyingDone") == 1)
        {
            ScopeToggle.isOn = true;
            ScopeeBuying = true;
        }

        else
        {
            ScopeToggle.isOn = false;
        }

        if (PlayerPrefs.GetInt("RbgDevelopedMem") == 1)
        {
            RbgDeveloped = true;
            MissleForceToggle.isOn = true;
            Bullet.tag = "Developed RBG";
        }

        if (PlayerPrefs.GetInt("RbgDevelopedMem") == 0)
        {
            RbgDeveloped = false;
            MissleForceToggle.isOn = false;
            Bullet.tag = "RBG";
        }

        // The saved range is applied only when it is larger than the current one, so a missing key
        // (which falls back to the current range) leaves Range unchanged.
        if (PlayerPrefs.GetInt(ShootForceMemory, MissleRange.Range) > MissleRange.Range)
            MissleRange.Range = PlayerPrefs.GetInt(ShootForceMemory, MissleRange.Range);

        // These checks run in order and each later stage overwrites the earlier one, so the
        // highest stage flag that is set decides the level and the bar. Index 1 is skipped here
        // because a first-level purchase writes both index 0 and index 1.
        if (PlayerPrefs.GetInt(ForceMemoryUpgrading[0]) == 1) //Firstrange
        {
            RangeUpgradingLevel = 1;
            ForceUpgradedAvailable[0] = false;
            ForceUpgradedAvailable[1] = true;
            MissleRangeBar.fillAmount = 0.25f;
            Text_RangeUpgradingLevel.text = RangeUpgradingLevel + "/4";
        }

        if (PlayerPrefs.GetInt(ForceMemoryUpgrading[2]) == 1) //Seconnd range
        {
            RangeUpgradingLevel = 2;
            ForceUpgradedAvailable[1] = false;
            ForceUpgradedAvailable[2] = true;
            MissleRangeBar.fillAmount = 0.5f;
            Text_RangeUpgradingLevel.text = RangeUpgradingLevel + "/4";
        }

        if (PlayerPrefs.GetInt(ForceMemoryUpgrading[3]) == 1)//Third range
        {
            RangeUpgradingLevel = 3;
            ForceUpgradedAvailable[2] = false;
            ForceUpgradedAvailable[3] = true;
            MissleRangeBar.fillAmount = 0.75f;
            Text_RangeUpgradingLevel.text = RangeUpgradingLevel + "/4";
        }

        if (PlayerPrefs.GetInt(ForceMemoryUpgrading[4]) == 1) //Fourth range
        {
            RangeUpgradingLevel = 4;
            ForceUpgradedAvailable[3] = false;
            ForceUpgradedAvailable[4] = false;
            MissleRangeBar.fillAmount = 1f;
            Text_RangeUpgradingLevel.text = RangeUpgradingLevel + "/4";
        }
    }

    /// <summary>
    /// Each call buys at most one step. The steps add 120, 170, 60 and 80 to Range, 430 in total,
    /// and each step also needs its stage flag and a Done key that blocks buying it a second time.
    /// </summary>
    public void IncreaseShootForce() //This function is used to increase shoot force
    {
        if (ForceUpgradedAvailable[0]) //Check the boolean array to know it's available or not , if yes this means that he didn't bought it before so he can, if it's not , so he bought it or screwed up the forward levels (buying it)
        {
            // A stage-one purchase that fails on the Done key alone shows no message.
            if (Coins.CoinsCount >= NeededCoins[0] && PlayerPrefs.GetInt(MissionDoneMemory[2]) == 1 && PlayerPrefs.GetInt("FirstRangeUpgradedDone") != 1)//Check if he has enough coins to buy it or not , also check if the stage wich your you must play to get this range is done or not
            {
                Debug.Log("FirstRangeUpgraded");
                MissleRange.Range += 120;
                MissleRangeBar.fillAmount = 0.25f;
                RangeUpgradingLevel++;
                Text_RangeUpgradingLevel.text = RangeUpgradingLevel + "/4";

                Coins.CoinsCount -= NeededCoins[0];//Decrease the amount of coins according to the level price of upgrading
                PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount); //Save the number of coins
                PlayerPrefs.SetInt(ShootForceMemory, MissleRange.Range);//Save the upgradedrange
                ForceUpgradedAvailable[0] = false;//Close this range, so if he wants to upgrading again he can't, cuz we gave him this one only ONE time
                PlayerPrefs.SetInt(ForceMemoryUpgrading[0], 1);
                // Setting both index 0 and index 1 to 1 in PlayerPrefs lets Awake reach level 1
                // through index 0 while index 1 stays set. The next purchase then overwrites index
                // 2 onward.
                ForceUpgradedAvailable[1] = true;//Open "the range could be upgraded by in the second stage", cuz we gave to him the first upgrade
                PlayerPrefs.SetInt(ForceMemoryUpgrading[1], 1);
                PlayerPrefs.SetInt("FirstRangeUpgradedDone", 1);
                Debug.Log("FirstRangeUpgraded");
            }

            else if (Coins.CoinsCount < NeededCoins[0]) //if he has not enough money
            {
                AvailabilityText.text = "COINS ARE NOT ENOUGH ";
                Invoke("HideAvailabilityText", 0.5f);
            }

            else if (PlayerPrefs.GetInt(MissionDoneMemory[2]) != 1) //if the stage he must play in has not been done yet
            {
                AvailabilityText.text = " UNAVAILABLE NOW ";
                Invoke("HideAvailabilityText", 0.5f);
            }
        }

        else if (ForceUpgradedAvailable[1]) //Here is the same as the ondition above , but in the second stage
        {
            Debug.Log("3aw4");
            if (Coins.CoinsCount < NeededCoins[1]) // this means that he  has not enough money
            {
                AvailabilityText.text = " COINS ARE NOT ENOUGH";
                Invoke("HideAvailabilityText", 0.5f);
                Debug.Log("3aw5");
            }

            else if (PlayerPrefs.GetInt("StageOneIsDone") != 1) //if the stage he must play in has not been done yet
            {
                AvailabilityText.text = " UNAVAILABLE NOW  ";

                Invoke("HideAvailabilityText", 0.5f);
                Debug.Log("3aw6");
            }

            else if (Coins.CoinsCount >= NeededCoins[1] && PlayerPrefs.GetInt("SecondRangeUpgradedDone") != 1) //Check if he has enough coins to buy it or not 
            {
                Debug.Log("3aw7");
                if (PlayerPrefs.GetInt("StageOneIsDone") == 1) //Check if the stage wich your you must play to get this range is done or not
                {
                    Debug.Log("3aw8");
                    MissleRange.Range += 170;
                    MissleRangeBar.fillAmount = 0.5f;
                    RangeUpgradingLevel++;
                    Text_RangeUpgradingLevel.text = RangeUpgradingLevel + "/4";

                    Coins.CoinsCount -= NeededCoins[1];
                    PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount); //Save the number of coins

                    PlayerPrefs.SetInt(ShootForceMemory, MissleRange.Range);//Save the upgradedrange
                    ForceUpgradedAvailable[1] = false;//Close this range, so if he wants to upgrading again he can't, cuz we gave him this one only ONE time
                    PlayerPrefs.SetInt(ForceMemoryUpgrading[1], 1);
                    ForceUpgradedAvailable[2] = true;//Open the next range upgrade
                    PlayerPrefs.SetInt(ForceMemoryUpgrading[2], 1);
                    PlayerPrefs.SetInt("SecondRangeUpgradedDone", 1);
                    Debug.Log(" Second RangeUpgraded");
                    Debug.Log("3aw9");
                }
            }
        }

        else if (ForceUpgradedAvailable[2]) //Here is the same as the ondition above, but in the third stage
        {
            // This is a plain if, not an else-if chain. When coins are short and the stage is also
            // not done, both messages are written one after the other and the second one is what
            // stays on screen.
            if (Coins.CoinsCount < NeededCoins[2] && PlayerPrefs.GetInt("ThirdRangeUpgradedDone") != 1) // this means that he  has not enough money
            {
                AvailabilityText.text = " COINS ARE NOT ENOUGH";
                Invoke("HideAvailabilityText", 0.5f);
            }

            else if (PlayerPrefs.GetInt("StageTwoIsDone") != 1) //if the stage he must play in has not been done yet
            {
                AvailabilityText.text = " UNAVAILABLE NOW ";
                Invoke("HideAvailabilityText", 0.5f);
            }

            // This is a separate if, so the purchase is checked again even after a message branch
            // has run. The conditions keep it from running in that case.
            if (PlayerPrefs.GetInt("StageTwoIsDone") == 1 && PlayerPrefs.GetInt("ThirdRangeUpgradedDone") != 1 && Coins.CoinsCount >= NeededCoins[2]) //Check if the stage wich your you must play to get this range is done or not and check if he has enough coins to buy it or not 
            {
                MissleRange.Range += 60;
                MissleRangeBar.fillAmount = 0.75f;
                RangeUpgradingLevel++;
                Text_RangeUpgradingLevel.text = RangeUpgradingLevel + "/4";

                Coins.CoinsCount -= NeededCoins[2];
                PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount); //Save the number of coins

                PlayerPrefs.SetInt(ShootForceMemory, MissleRange.Range);//Save the upgradedrange
                ForceUpgradedAvailable[2] = false;//Close this range, so if he wants to upgrading again he can't, cuz we gave him this one only ONE time
                PlayerPrefs.SetInt(ForceMemoryUpgrading[2], 1);
                ForceUpgradedAvailable[3] = true;//Open the next range upgrade
                PlayerPrefs.SetInt(ForceMemoryUpgrading[3], 1);
                PlayerPrefs.SetInt("ThirdRangeUpgradedDone", 1);
                Debug.Log(" Third Range Upgraded");
            }
        }

        else if (ForceUpgradedAvailable[3]) //Here is the same as the ondition above, but in the fourth stage
        {
            if (Coins.CoinsCount < NeededCoins[3] && PlayerPrefs.GetInt("FourthRangeUpgradedDone") != 1) // this means that he  has not enough money
            {
                AvailabilityText.text = " COINS ARE NOT ENOUGH";
                Invoke("HideAvailabilityText", 0.5f);
            }

            else if (PlayerPrefs.GetInt("StageFourIsDone") != 1) //if the stage he must play in has not been done yet
            {
                AvailabilityText.text = " UNAVAILABLE NOW ";
                Invoke("HideAvailabilityText", 0.5f);
            }

            // This step does not check FourthRangeUpgradedDone. It is still bought only once,
            // because index 3 is cleared here and Awake restores index 4, which closes the chain.
            if (Coins.CoinsCount >= NeededCoins[3] && PlayerPrefs.GetInt("StageFourIsDone") == 1) //Check if the stage wich your you must play to get this range is done or not and check if he has enough coins to buy it or not 
            {
                MissleRange.Range += 80;
                MissleRangeBar.fillAmount = 1f;
                RangeUpgradingLevel++;
                Text_RangeUpgradingLevel.text = RangeUpgradingLevel + "/4";

                Coins.CoinsCount -= NeededCoins[3];
                PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount); //Save the number of coins

                PlayerPrefs.SetInt(ShootForceMemory, MissleRange.Range);//Save the upgradedrange
                ForceUpgradedAvailable[3] = false;//Close this range, so if he wants to upgrading again he can't, cuz we gave him this one only ONE time
                // Index 4 is only a persisted marker. It is set true and then back to false, so
                // the final else branch reports "upgraded has been done" on the next call.
                PlayerPrefs.SetInt(ForceMemoryUpgrading[4], 1);
                ForceUpgradedAvailable[4] = true;
                PlayerPrefs.SetInt(ForceMemoryUpgrading[4], 1);
                ForceUpgradedAvailable[4] = false;
                PlayerPrefs.SetInt("FourthRangeUpgradedDone", 1);
                Debug.Log("  Fourth Range Upgraded");
            }
        }

        else
        {
            AvailabilityText.text = " UPGRADED HAS BEEN DONE ";
            Invoke("HideAvailabilityText", 0.5f);
        }
    }

    /// <summary>
    /// The developed bullet changes Bullet's tag instead of a number, so other code is expected to
    /// react to the "Developed RBG" tag. RbgDeveloped is static and is shared by all instances.
    /// </summary>
    public void IncreaseBulletForce()
    {
        if (Coins.CoinsCount < NeededCoins[4]) // this means that he  has not enough money
        {
            AvailabilityText.text = " COINS ARE NOT ENOUGH ";
            Invoke("HideAvailabilityText", 0.5f);
        }

        else if (PlayerPrefs.GetInt("StageTwoIsDone") != 1) //if the stage he must play in has not been done yet
        {
            AvailabilityText.text = " UNAVAILABLE NOW ";
            Invoke("HideAvailabilityText", 0.5f);
        }

        // This is a separate if, so the messages above can show while the purchase still needs all
        // three conditions. The coin change is saved to CoinsMemory with the purchase.
        if (!RbgDeveloped && Coins.CoinsCount >= NeededCoins[4] && PlayerPrefs.GetInt("StageTwoIsDone") == 1)
        {
            PlayerPrefs.SetInt("RbgDevelopedMem", 1);
            Bullet.tag = "Developed RBG";
            Coins.CoinsCount -= NeededCoins[4];
            PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
            RbgDeveloped = true;
            MissleForceToggle.isOn = true;
        }
    }

    public void ShowShootForce()
    {
        Debug.Log("Shoot Force = " + MissleRange.Range);
    }

    public void Main()
    {
    }
}
