/*
 * Steps forward through six upgrade panels, showing one at a time and toggling the arrow buttons
 * at the ends. The index lives in the static PanelNum, which liftArrow.DecreaseOne moves the other
 * way. Both scripts therefore map the same index to the same panel: 0 SpeedPanel, 1
 * MissleRangePanel, 2 ScopePanel, 3 MissleForcePanel, 4 CrouchingPanel, 5 JumpingPanel.
 */
using System;
using UnityEngine;

[Serializable]
public partial class RightArrow : MonoBehaviour
{
	/// <summary>
	/// Static, so every instance and liftArrow share one position. Awake resets it to 0 each time
	/// it runs.
	/// </summary>
	[NonSerialized]
	public static System.Int32 PanelNum;
	public GameObject SpeedPanel;
	public GameObject MissleRangePanel;
	public GameObject ScopePanel;
	public GameObject MissleForcePanel;
	public GameObject CrouchingPanel;
	public GameObject JumpingPanel;
	public GameObject RightArrowBTN;
	public GameObject LiftArrowBTN;
	
	void Awake()
	{
		SpeedPanel.SetActive(true);
		CrouchingPanel.SetActive(false);
		MissleForcePanel.SetActive(false);
		MissleRangePanel.SetActive(false);
		ScopePanel.SetActive(false);
		JumpingPanel.SetActive(false);
		LiftArrowBTN.SetActive(false);
		RightArrowBTN.SetActive(true);
		PanelNum=0;
	}
	
	void FixedUpdate()
	{
	}
	
	public void AddOne()
	{
		// Clamped at 5: pressing at 5 gives 6, which is pulled back to 5, and JumpingPanel is
		// shown again.
		PanelNum++;
		if (PanelNum>=5 )
		{
			PanelNum=5;
		}
		if (PanelNum==0 )
		{
			CrouchingPanel.SetActive(false);
			MissleForcePanel.SetActive(false);
			MissleRangePanel.SetActive(false);
			ScopePanel.SetActive(false);
			JumpingPanel.SetActive(false);
			SpeedPanel.SetActive(true);
		}
		else if (PanelNum==1 )
		{
			CrouchingPanel.SetActive(false);
			MissleForcePanel.SetActive(false);
			ScopePanel.SetActive(false);
			SpeedPanel.SetActive(false);
			JumpingPanel.SetActive(false);
			MissleRangePanel.SetActive(true);
			// Leaving index 0 is the point where going back becomes possible, so the left button
			// appears here.
			LiftArrowBTN.SetActive(true);
		}
		else if (PanelNum==2 )
		{
			CrouchingPanel.SetActive(false);
			MissleForcePanel.SetActive(false);
			MissleRangePanel.SetActive(false);
			SpeedPanel.SetActive(false);
			JumpingPanel.SetActive(false);
			ScopePanel.SetActive(true);
		}
		else if (PanelNum==3 )
		{
			CrouchingPanel.SetActive(false);
			MissleRangePanel.SetActive(false);
			ScopePanel.SetActive(false);
			SpeedPanel.SetActive(false);
			JumpingPanel.SetActive(false);
			MissleForcePanel.SetActive(true);
		}
		else if (PanelNum==4 )
		{
			MissleForcePanel.SetActive(false);
			MissleRangePanel.SetActive(false);
			ScopePanel.SetActive(false);
			SpeedPanel.SetActive(false);
			JumpingPanel.SetActive(false);
			CrouchingPanel.SetActive(true);
		}
		else if (PanelNum==5 )
		{
			CrouchingPanel.SetActive(false);
			MissleForcePanel.SetActive(false);
			MissleRangePanel.SetActive(false);
			ScopePanel.SetActive(false);
			SpeedPanel.SetActive(false);
			JumpingPanel.SetActive(true);
			RightArrowBTN.SetActive(false);
		}
	}

}
