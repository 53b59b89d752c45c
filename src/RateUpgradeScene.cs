/*
 * Shows a delayed rating panel on the "Upgrade Scene" and "All_Stages" scenes, hiding the other
 * panels while it is up, until the player chooses to rate. That choice is saved as 100 under
 * "ViewRatingPanel", so RateLater only closes the panel for this visit.
 */
using System;
using UnityEngine;

[Serializable]
public partial class RateUpgradeScene : MonoBehaviour
{
	public GameObject RatingPanel;
	public GameObject UpgradingPanel;
	public GameObject AllStagesButtons;
	
	void Awake()
	{
		if (UpgradingPanel )
		{
			UpgradingPanel.SetActive(true);
		}
		if (AllStagesButtons )
		{
			AllStagesButtons.SetActive(true);
		}
		// In a scene with neither name, nothing is scheduled and RatingPanel stays as it was.
		if (PlayerPrefs.GetInt("ViewRatingPanel")!=100 && PlayerPrefs.GetInt("AllowRatingPanel")==100 )
		{
			if (Application.loadedLevelName=="Upgrade Scene" )
			{
				Invoke("ShowRatingPanel",1.8f);
			}
			else if (Application.loadedLevelName=="All_Stages" )
			{
				Invoke("ShowRatingPanel",1.3f);
			}
		}
		else
		{
			RatingPanel.SetActive(false);
			if (UpgradingPanel )
			{
				UpgradingPanel.SetActive(true);
			}
			if (AllStagesButtons )
			{
				AllStagesButtons.SetActive(true);
			}
		}
	}
	
	public void RateNow()
	{
		PlayerPrefs.SetInt("ViewRatingPanel",100);
		Application.OpenURL("https://store.example/apps/details?id=com.example.tankgame");
	}
	
	public void RateLater()
	{
		if (UpgradingPanel )
		{
			UpgradingPanel.SetActive(true);
		}
		if (AllStagesButtons )
		{
			AllStagesButtons.SetActive(true);
		}
		RatingPanel.SetActive(false);
	}
	
	public void ShowRatingPanel()
	{
		RatingPanel.SetActive(true);
		if (AllStagesButtons )
		{
			AllStagesButtons.SetActive(false);
		}
		if (UpgradingPanel )
		{
			UpgradingPanel.SetActive(false);
		}
	}

}
