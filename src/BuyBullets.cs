/*
 * Sells bullets one at a time for coins, up to 15 held, and keeps the count on screen.
 * Shoot.bulletsNum and Coins.CoinsCount are shared statics. A purchase changes both and saves them
 * to PlayerPrefs, and Start restores the bullet count from "BulletsNow".
 */
using System;
using UnityEngine;
using UnityEngine.UI;
[Serializable]
public class BuyBullets : MonoBehaviour
{
	public GUISkin myGUI;

	public int[] NeededCoins;

	public string CoinsMemory;

	public string BullitsNumMem;

	public bool BuyIsAvailable = true;

	public string[] BuyMem;

	public Text BullitsNumUiText;

	public Text BulletsAvailabilityText;

	public AudioClip AlertSound;

	public virtual void Start()
	{
		// The saved count is applied only when it is above 4. Otherwise Shoot.bulletsNum keeps its
		// current value.
		if (PlayerPrefs.GetInt("BulletsNow") > 4)
		{
			Shoot.bulletsNum = PlayerPrefs.GetInt("BulletsNow");
		}
		else
		{
			PlayerPrefs.GetInt("BulletsNow");
		}
	}

	public virtual void Awake()
	{
	}

	public virtual void FixedUpdate()
	{
		// This is recomputed every physics step, so BuyIsAvailable is true exactly when fewer than
		// 15 bullets are held.
		if (Shoot.bulletsNum < 15)
		{
			BuyIsAvailable = true;
		}
		if (Shoot.bulletsNum >= 15)
		{
			BuyIsAvailable = false;
		}
		// Single-digit counts get a leading space, so 7 shows as " 7" and 12 shows as "12".
		if (Shoot.bulletsNum <= 9)
		{
			BullitsNumUiText.text = " " + Shoot.bulletsNum;
		}
		if (Shoot.bulletsNum > 9)
		{
			BullitsNumUiText.text = string.Empty + Shoot.bulletsNum;
		}
	}

	public virtual void Buy_One_Missle()
	{
		if (!BuyIsAvailable)
		{
			audio.PlayOneShot(AlertSound);
			BulletsAvailabilityText.text = " UNAVAILABLE NOW ";
			Invoke("HideBulletText", 0.75f);
		}
		else if (Coins.CoinsCount < NeededCoins[0])
		{
			audio.PlayOneShot(AlertSound);
			BulletsAvailabilityText.text = " NO ENOUGH COINS ";
			Invoke("HideBulletText", 0.75f);
		}
		else if (BuyIsAvailable && Shoot.bulletsNum < 15 && Coins.CoinsCount >= NeededCoins[0])
		{
			Shoot.bulletsNum++;
			PlayerPrefs.SetInt("BulletsNow", Shoot.bulletsNum);
			Coins.CoinsCount -= NeededCoins[0];
			PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
			// Saves a flag under BuyMem[0] that a purchase has happened.
			PlayerPrefs.SetInt(BuyMem[0], 1);
		}
	}

	public virtual void HideBulletText()
	{
		BulletsAvailabilityText.text = "  ";
	}

	public virtual void Main()
	{
	}
}
