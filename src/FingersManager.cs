/*
 * Shows the walking and rotation hint fingers until the "FingerPlayed" flag is saved. That happens
 * only in scene "St1-M1", once the 10-second Timer runs out. When the flag is already set, Awake
 * deactivates this object.
 */
using System;
using UnityEngine;
[Serializable]
public class FingersManager : MonoBehaviour
{
	public float Timer = 10f;

	public GameObject WalkingFinger;

	public GameObject RotationFinger;

	public virtual void Awake()
	{
		if (PlayerPrefs.GetInt("FingerPlayed") == 1)
		{
			gameObject.active = false;
		}
	}

	public virtual void Update()
	{
		if (!(PlayerPrefs.GetInt("FingerPlayed") != 0))
		{
			Timer = (Timer - (1 * Time.deltaTime));
			// The fingers show at once when the game is not paused. While paused, they show only
			// after the first second, when Timer has dropped to 9.
			if (WalkingFinger && RotationFinger && (Timer <= 9 || !pause.GameIsPaused))
			{
				WalkingFinger.SetActive(true);
				RotationFinger.SetActive(true);
			}
			if (Application.loadedLevelName == "St1-M1" && !(Timer > 0))
			{
				Timer = 0f;
				if (WalkingFinger && RotationFinger)
				{
					WalkingFinger.SetActive(false);
					RotationFinger.SetActive(false);
				}
				PlayerPrefs.SetInt("FingerPlayed", 1);
			}
		}
	}

	public virtual void Main()
	{
	}
}
