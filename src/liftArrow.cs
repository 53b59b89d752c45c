/*
 * Steps backward through the upgrade panels by decrementing the static RightArrow.PanelNum, which
 * RightArrow.AddOne also uses, with the same index-to-panel order.
 */
using System;
using UnityEngine;

[Serializable]
public partial class liftArrow : MonoBehaviour
{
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
	}
	
	public void DecreaseOne()
	{
		RightArrow.PanelNum--;
		// Clamped at 0, so pressing at 0 keeps PanelNum at 0 and shows SpeedPanel again.
		if ((RightArrow.PanelNum) <=0 )
		{
			RightArrow.PanelNum=0;
		}
		if (RightArrow.PanelNum==4 )
		{
			// Stepping back from 5 lands here, so the right button that was hidden at 5 is shown
			// again.
			RightArrowBTN.SetActive(true);
			MissleForcePanel.SetActive(false);
			MissleRangePanel.SetActive(false);
			ScopePanel.SetActive(false);
			SpeedPanel.SetActive(false);
			JumpingPanel.SetActive(false);
			CrouchingPanel.SetActive(true);
		}
		else if (RightArrow.PanelNum==3 )
		{
			CrouchingPanel.SetActive(false);
			MissleRangePanel.SetActive(false);
			ScopePanel.SetActive(false);
			SpeedPanel.SetActive(false);
			JumpingPanel.SetActive(false);
			MissleForcePanel.SetActive(true);
		}
		else if (RightArrow.PanelNum==2 )
		{
			CrouchingPanel.SetActive(false);
			MissleForcePanel.SetActive(false);
			MissleRangePanel.SetActive(false);
			SpeedPanel.SetActive(false);
			JumpingPanel.SetActive(false);
			ScopePanel.SetActive(true);
		}
		else if (RightArrow.PanelNum==1 )
		{
			CrouchingPanel.SetActive(false);
			MissleForcePanel.SetActive(false);
			ScopePanel.SetActive(false);
			SpeedPanel.SetActive(false);
			JumpingPanel.SetActive(false);
			MissleRangePanel.SetActive(true);
		}
		else if (RightArrow.PanelNum==0 )
		{
			CrouchingPanel.SetActive(false);
			MissleForcePanel.SetActive(false);
			MissleRangePanel.SetActive(false);
			ScopePanel.SetActive(false);
			JumpingPanel.SetActive(false);
			SpeedPanel.SetActive(true);
			// Nothing lies further back from the first panel, so the left button stays hidden
			// until AddOne moves off 0.
			LiftArrowBTN.SetActive(false);
		}
	}

}
