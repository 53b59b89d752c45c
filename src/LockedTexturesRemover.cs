/*
 * Hides each Locked_Textures_St1 entry on Awake when the MissionDoneMemory key at the same index
 * is saved as 1 in PlayerPrefs. Indices 0–7 are paired. Both arrays need at least eight entries,
 * and any entries past index 7 are ignored.
 */
using System;
using UnityEngine;
[Serializable]
public class LockedTexturesRemover : MonoBehaviour
{
	public string[] MissionDoneMemory;

	public GameObject[] Locked_Textures_St1;

	public virtual void Awake()
	{
		Remove_locked_textures_ST1();
	}

	public virtual void Update()
	{
	}

	public virtual void Remove_locked_textures_ST1()
	{
		// A key that was never saved reads 0, so its lock stays visible, and any value other than
		// 1 also keeps it. The checks run from index 7 down to 0, but each one is independent, so
		// the order does not change the result.
		if (PlayerPrefs.GetInt(MissionDoneMemory[7]) == 1)
		{
			Locked_Textures_St1[7].SetActive(false);
		}
		if (PlayerPrefs.GetInt(MissionDoneMemory[6]) == 1)
		{
			Locked_Textures_St1[6].SetActive(false);
		}
		if (PlayerPrefs.GetInt(MissionDoneMemory[5]) == 1)
		{
			Locked_Textures_St1[5].SetActive(false);
		}
		if (PlayerPrefs.GetInt(MissionDoneMemory[4]) == 1)
		{
			Locked_Textures_St1[4].SetActive(false);
		}
		if (PlayerPrefs.GetInt(MissionDoneMemory[3]) == 1)
		{
			Locked_Textures_St1[3].SetActive(false);
		}
		if (PlayerPrefs.GetInt(MissionDoneMemory[2]) == 1)
		{
			Locked_Textures_St1[2].SetActive(false);
		}
		if (PlayerPrefs.GetInt(MissionDoneMemory[1]) == 1)
		{
			Locked_Textures_St1[1].SetActive(false);
		}
		if (PlayerPrefs.GetInt(MissionDoneMemory[0]) == 1)
		{
			Locked_Textures_St1[0].SetActive(false);
		}
	}

	public virtual void Main()
	{
	}
}
