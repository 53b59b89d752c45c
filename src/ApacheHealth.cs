/*
 * Tracks a helicopter's health and lowers it when an object tagged RBG hits it, by an amount
 * picked from the loaded level's name. When health reaches zero, the helicopter is destroyed.
 * Destruction increments MissionDone's counter, may add bullets to Shoot, spawns the
 * HelicopterModamara prefab and adds random points to Score.
 */
using System;
using UnityEngine;

[Serializable]
public class ApacheHealth : MonoBehaviour
{
	public float FullHealth;

	public float CurHealth;

	public Transform HelicopterModamara;

	public GameObject Fire;

	public Transform[] boxs;

	public string CoinsMemory;

	[NonSerialized]
	public static bool HealthZero;

	[NonSerialized]
	public static bool HelicopterDistroied;

	public ApacheHealth()
	{
		FullHealth = 100f;
		CurHealth = FullHealth;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (!(CurHealth > 0f))
		{
			CurHealth = 0f;
		}
	}

	public virtual void OnCollisionEnter(Collision other)
	{
		// Easy levels take 100 per hit, so one hit from full health destroys it. Med and Hard
		// levels take 50, so two hits are needed. Each hit parents a new Fire instance to the
		// helicopter.
		if (other.gameObject.tag == "RBG" && (Application.loadedLevelName == "EasyJungle" || Application.loadedLevelName == "EasySnow" || Application.loadedLevelName == "EasyMilitary" || Application.loadedLevelName == "EasyDesert"))
		{
			AdjustHealth(-100f);
			GameObject flames = (GameObject)UnityEngine.Object.Instantiate(Fire, transform.position, transform.rotation);
			flames.transform.parent = gameObject.transform;
		}
		else if (other.gameObject.tag == "RBG" && (Application.loadedLevelName == "MedJungle" || Application.loadedLevelName == "MedSnow" || Application.loadedLevelName == "MedMilitary" || Application.loadedLevelName == "MedDesert" || Application.loadedLevelName == "HardDesert" || Application.loadedLevelName == "HardJungle" || Application.loadedLevelName == "HardMilitary" || Application.loadedLevelName == "HardSnow"))
		{
			AdjustHealth(-50f);
			GameObject flames = (GameObject)UnityEngine.Object.Instantiate(Fire, transform.position, transform.rotation);
			flames.transform.parent = gameObject.transform;
		}
	}

	public virtual void AdjustHealth(float Adjust)
	{
		if (!(CurHealth < 1f))
		{
			CurHealth += Adjust;
		}
		if (!(CurHealth > 0f))
		{
			MissionDone.DestroiedHelicopters++;
			// At exactly 14 bullets, one is added. Below 9, Random.Range(0, 3) adds 0 to 2,
			// because its integer upper bound is exclusive. At 9 to 13, or above 14, nothing
			// changes.
			if (Shoot.bulletsNum == 14)
			{
				Shoot.bulletsNum++;
			}
			else if (Shoot.bulletsNum < 9)
			{
				Shoot.bulletsNum += UnityEngine.Random.Range(0, 3);
			}
			UnityEngine.Object.Instantiate(HelicopterModamara, transform.position, transform.rotation);
			Score.CurrentScore += UnityEngine.Random.Range(100, 700);
			if (MeHealth.MeIsDead && Score.CurrentScore >= 1000)
			{
				UnityEngine.Debug.Log("Excellent");
			}
			UnityEngine.Object.Destroy(gameObject);
		}
		if (!(CurHealth <= FullHealth))
		{
			CurHealth = FullHealth;
		}
		if (!(FullHealth >= 1f))
		{
			FullHealth = 1f;
		}
	}
}
