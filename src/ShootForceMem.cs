/*
 * Restores saved upgrades from PlayerPrefs at start, writing them into static values on
 * MissleRange and ControlMe. Key names come from the inspector arrays. FpsSpeedMemory needs at
 * least three entries, and the other two arrays need five each.
 */
using System;
using UnityEngine;

[Serializable]
public partial class ShootForceMem : MonoBehaviour
{
	public System.String[] FpsSpeedMemory;
	public System.String ShootForceMemory;
	public System.Boolean[] SpeedUpgradedAvailable;
	public System.String[] SpeedMemoryUpgrading;
	
	void Start()
	{
		MissleRange.Range=PlayerPrefs.GetInt(ShootForceMemory,MissleRange.Range);
		// A saved speed replaces the current one only when it is larger, so loading can raise a
		// speed but never lower it. An absent key reads as 0.
		if (!((PlayerPrefs.GetInt(FpsSpeedMemory[0])) <=ControlMe.forwardSpeed) )
		{
			ControlMe.forwardSpeed=PlayerPrefs.GetInt(FpsSpeedMemory[0]);
		}
		if (!((PlayerPrefs.GetInt(FpsSpeedMemory[1])) <=ControlMe.backwardSpeed) )
		{
			ControlMe.backwardSpeed=PlayerPrefs.GetInt(FpsSpeedMemory[1]);
		}
		if (!((PlayerPrefs.GetInt(FpsSpeedMemory[2])) <=ControlMe.sidestepSpeed) )
		{
			ControlMe.sidestepSpeed=PlayerPrefs.GetInt(FpsSpeedMemory[2]);
		}
		// These checks run in order, so when several keys hold 1, the later checks decide which
		// availability flags end up set.
		if (PlayerPrefs.GetInt(SpeedMemoryUpgrading[0])==1 )
		{
			SpeedUpgradedAvailable[0]=false;
			SpeedUpgradedAvailable[1]=true;
		}
		if (PlayerPrefs.GetInt(SpeedMemoryUpgrading[2])==1 )
		{
			SpeedUpgradedAvailable[1]=false;
			SpeedUpgradedAvailable[2]=true;
		}
		if (PlayerPrefs.GetInt(SpeedMemoryUpgrading[3])==1 )
		{
			SpeedUpgradedAvailable[2]=false;
			SpeedUpgradedAvailable[3]=true;
		}
		if (PlayerPrefs.GetInt(SpeedMemoryUpgrading[4])==1 )
		{
			SpeedUpgradedAvailable[3]=false;
			SpeedUpgradedAvailable[4]=false;
		}
	}

}
