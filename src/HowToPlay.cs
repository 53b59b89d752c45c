/*
 * Plays a timed tutorial by counting seconds while AvailableTimer is set and switching Arrows
 * entries on and off in stages. After 50 seconds it loads "Upgrade Scene". Arrows needs at least
 * ten entries.
 */
using System;
using UnityEngine;
[Serializable]
public class HowToPlay : MonoBehaviour
{
	public GameObject[] Arrows;

	public float Timer;

	public bool AvailableTimer = true;

	public virtual void Start()
	{
	}

	public virtual void Awake()
	{
	}

	public virtual void Update()
	{
		if (AvailableTimer)
		{
			Timer = (Timer + (1 * Time.deltaTime));
		}
		// Bounds are inclusive, so at an exact boundary such as 8 the earlier branch wins. Each
		// stage hides the previous arrow and shows the next one; at 15 s, for example, [2] is off
		// and [3] is on. The stages are 0–8 ([0],[1]), 8–13 ([2]), 13–18 ([3]), 18–24 ([4]), and
		// then steps of 4 or 6 seconds up to [9]; from 46 to 50 the last arrow is hidden.
		if (!(Timer < 0) && !(Timer > 8))
		{
			Arrows[0].SetActive(true);
			Arrows[1].SetActive(true);
		}
		else if (!(Timer < 8) && !(Timer > 13))
		{
			Arrows[0].SetActive(false);
			Arrows[1].SetActive(false);
			Arrows[2].SetActive(true);
		}
		else if (!(Timer < 13) && !(Timer > 18))
		{
			Arrows[2].SetActive(false);
			Arrows[3].SetActive(true);
		}
		else if (!(Timer < 18) && !(Timer > 24))
		{
			Arrows[3].SetActive(false);
			Arrows[4].SetActive(true);
		}
		else if (!(Timer < 24) && !(Timer > 28))
		{
			Arrows[4].SetActive(false);
			Arrows[5].SetActive(true);
		}
		else if (!(Timer < 28) && !(Timer > 34))
		{
			Arrows[5].SetActive(false);
			Arrows[6].SetActive(true);
		}
		else if (!(Timer < 34) && !(Timer > 38))
		{
			Arrows[6].SetActive(false);
			Arrows[7].SetActive(true);
		}
		else if (!(Timer < 38) && !(Timer > 42))
		{
			Arrows[7].SetActive(false);
			Arrows[8].SetActive(true);
		}
		else if (!(Timer < 42) && !(Timer > 46))
		{
			Arrows[8].SetActive(false);
			Arrows[9].SetActive(true);
		}
		else if (!(Timer < 46) && !(Timer > 50))
		{
			Arrows[9].SetActive(false);
		}
		else if (!(Timer < 50))
		{
			// Clearing AvailableTimer stops the count at 0.
			Timer = 0f;
			AvailableTimer = false;
			Application.LoadLevel("Upgrade Scene");
		}
	}

	public virtual void Main()
	{
	}
}
