/*
 * Counts Timer down from 10 and shows the hint fingers after one second. The "FingerPlayed" flag
 * is saved only in scene "St1-M1" once Timer reaches 0. Unlike FingersManager, it has no pause
 * condition and no Awake check.
 */
using System;
using UnityEngine;
[Serializable]
public class FingersManagerTraining : MonoBehaviour
{
	public float Timer = 10f;

	public GameObject WalkingFinger;

	public GameObject RotationFinger;

	public virtual void Update()
	{
		if (!(PlayerPrefs.GetInt("FingerPlayed") != 0))
		{
			Timer = (Timer - (1 * Time.deltaTime));
			if (WalkingFinger && RotationFinger && Timer <= 9)
			{
				WalkingFinger.SetActive(true);
				RotationFinger.SetActive(true);
			}
			if (Application.loadedLevelName == "St1-M1" && !(Timer > 0))
			{
				Timer = 0f;
				// Both fingers must be assigned when this runs in St1-M1.
				WalkingFinger.SetActive(false);
				RotationFinger.SetActive(false);
				PlayerPrefs.SetInt("FingerPlayed", 1);
			}
		}
	}

	public virtual void Main()
	{
	}
}
