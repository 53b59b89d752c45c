/*
 * Menu buttons call these methods to load scenes by name. The difficulty and menu loaders only
 * switch scenes. Each level loader first shows LoadingScreen, then requests the level, then asks
 * the IntAds object (if the scene has one) to show an interstitial through SendMessage.
 */
using UnityEngine;

[System.Serializable]
public class ScenesManagment : MonoBehaviour {
	
	public GameObject LoadingScreen;
	public GameObject IntAds;
	public GameObject IntAdsVideo;
	
	public void Awake () 
	{
		// GameObject.Find returns null when no active object has the name, and the if (IntAds)
		// checks below rely on that.
		IntAds = GameObject.Find ("IntAds");
		IntAdsVideo = GameObject.Find ("IntAdsVideo");
		// Hides the loading screen when the scene starts, so it appears only once a level loader
		// turns it on.
		if (LoadingScreen)
			LoadingScreen.SetActive (false);
	}
	
	public void GoBack()
	{
		Application.LoadLevel("DifficultyChoosen");
		
	}
	public void GoMainMenu () 
	{
		
		Application.LoadLevel("Main");
	}
	public void GoEasyScenes()
	{
		Application.LoadLevel("EasyScenes");
	}
	public void GoMedScenes()
	{
		Application.LoadLevel("MedScenes");
	}
	public void GoHardScnes()
	{
		Application.LoadLevel("HardScenes");
	}
	public void GoEasyJungle()
	{
		// Needs LoadingScreen assigned in the inspector, because unlike Awake this line does not
		// test it first.
		LoadingScreen.SetActive (true);
		Application.LoadLevel("EasyJungle");
		// LoadLevel returns to this method, so the interstitial request is still sent after the
		// load is requested. SendMessage calls ShowInterstitial on any script attached to IntAds.
		if(IntAds)
			IntAds.SendMessage("ShowInterstitial");
	}
	public void GoEasySnow()
	{
		LoadingScreen.SetActive (true);
		Application.LoadLevel("EasySnow");
		if(IntAds)
			IntAds.SendMessage("ShowInterstitial");
	}
	public void GoEasyDesert()
	{
		LoadingScreen.SetActive (true);
		Application.LoadLevel("EasyDesert");
		if(IntAds)
			IntAds.SendMessage("ShowInterstitial");
	}
	
	public void GoEasyMilitary()
	{
		LoadingScreen.SetActive (true);
		Application.LoadLevel("EasyMilitary");
		if(IntAds)
			IntAds.SendMessage("ShowInterstitial");
	}
	
	public void GoMedJungle()
	{
		LoadingScreen.SetActive (true);
		Application.LoadLevel("MedJungle");
		if(IntAds)
			IntAds.SendMessage("ShowInterstitial");
	}
	public void GoMedSnow()
	{
		LoadingScreen.SetActive (true);
		Application.LoadLevel("MedSnow");
		if(IntAds)
			IntAds.SendMessage("ShowInterstitial");
	}
	public void GoMedDesert()
	{
		LoadingScreen.SetActive (true);
		Application.LoadLevel("MedDesert");
		if(IntAds)
			IntAds.SendMessage("ShowInterstitial");
	}
	public void GoMedMilitary()
	{
		LoadingScreen.SetActive (true);
		Application.LoadLevel("MedMilitary");
		if(IntAds)
			IntAds.SendMessage("ShowInterstitial");
	}
	public void GoHardJungle()
	{
		LoadingScreen.SetActive (true);
		Application.LoadLevel("HardJungle");
		if(IntAds)
			IntAds.SendMessage("ShowInterstitial");
	}
	public void GoHardSnow()
	{
		LoadingScreen.SetActive (true);
		Application.LoadLevel("HardSnow");
		if(IntAds)
			IntAds.SendMessage("ShowInterstitial");
	}
	public void GoHardDesert()
	{
		LoadingScreen.SetActive (true);
		Application.LoadLevel("HardDesert");
		if(IntAds)
			IntAds.SendMessage("ShowInterstitial");
	}
	public void GoHardMilitary()
	{
		LoadingScreen.SetActive (true);
		Application.LoadLevel("HardMilitary");
		if(IntAds)
			IntAds.SendMessage("ShowInterstitial");
}
}
