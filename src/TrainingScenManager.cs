/*
 * Runs a 60-second training countdown shown in TrainingTimerText. It then shows LoadingScreen and,
 * 5.5 s later, loads "All_Stages" and asks the IntAdsVideo object, if found, to show an
 * interstitial.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public partial class TrainingScenManager : MonoBehaviour
{
	public float TrainingTimer;
	public Text TrainingTimerText;
	public GameObject LoadingScreen;
	public GameObject IntAdsVideo;
	
	public TrainingScenManager()
	{
		this.TrainingTimer=60f;
	}
	
	void Awake()
	{
		IntAdsVideo=GameObject.Find("IntAdsVideo");
		PlayerPrefs.SetInt("FirstPlayed",1);
	}
	
	void Update()
	{
		TrainingTimer=TrainingTimer - 1 *Time.deltaTime;
		TrainingTimerText.text="" + TrainingTimer;
		// The switch happens with 1 second left, not at 0.
		if ((TrainingTimer) <=1 )
		{
			TrainingTimer=0;
			if (LoadingScreen )
			{
				LoadingScreen.SetActive(true);
			}
			Invoke("AllStagesFN",5.5f);
		}
	}
	
	void AllStagesFN()
	{
		Application.LoadLevel("All_Stages");
		if (IntAdsVideo )
		{
			IntAdsVideo.SendMessage("ShowInterstitial");
		}
	}

}
