/*
 * Runs the end-of-mission flow for every level scene. Each physics step it identifies the current
 * scene by name, shows the destroyed-helicopter count and the mission number, and checks that
 * scene's completion condition. When the condition is met, it switches back to the main camera and
 * locks player control through ControlMe.canControl. It then hides the control hints and shows the
 * completion panel with a difficulty label, the score from Score.CurrentScore and a star rating
 * from SkilLevelFN. Depending on the scene, it loads another scene 4.5 seconds later or leaves the
 * panel up; Awake first hides all stars, shows purchased jump and crouch buttons and resets the
 * static helicopter counter.
 */
using UnityEngine;


using UnityEngine.UI;


/// <summary>
/// Most scene references below are used without a null check, so each must be assigned in the
/// Inspector; only TwoFingers may be left empty, and Stars needs at least five entries.
/// </summary>
[System.Serializable]
public class MissionDone : MonoBehaviour
{
	/// <summary>
	/// Overwritten each physics step from the scene name, from 0 for Training up to 12 for
	/// HardMilitary, and only used for the panel text.
	/// </summary>
	private int MissionNumber = 0;

	public string CoinsMemory = null;

	public int TanksShouldDistroy = 0;  //How many Tanks we should destroy in each mission til the mission completed

	/// <summary>
	/// Only the Training branch compares against this; left at 0, Training completes on the first
	/// step unless the player is dead, because any count is &gt;= 0.
	/// </summary>
	public int HelicopterShouldDistroy = 0;  //How many Helicopters we should destroy in each mission til the mission completed

	[System.NonSerialized]  //To not Show this data on Inspector.
	static public int DestroiedTanks = 0;  // The number of tanks we destroied in each mission

	/// <summary>
	/// Reset to 0 in Awake because a static keeps its value when a new scene loads.
	/// </summary>
	[System.NonSerialized]  //To not Show this data on Inspector.
	static public int DestroiedHelicopters = 0;	 // The number of helicopters we destroied in each mission


	public bool MissionIsDone = false;

	public int MissionCoinsValue = 0;  // How many Coins earned after each mission

	public string[] MissionDoneMemory = null;

	public GameObject CompletePanel = null; // The popup panel that shown up when Mission complete

	public GameObject NewUpgrading = null;

	public GameObject CanvasTexturesAndTexts = null;

	public GameObject MyTaxtures = null;    // These are controlling textures that shown up for the controlling explaining

	public GameObject CrouchingImage = null;

	public GameObject JumpingImage = null;


	/// <summary>
	/// Detached from its parent when the mission ends, so it stops moving with that parent while
	/// the main camera takes over.
	/// </summary>
	public Transform AirCamera = null;

	public Camera MainCamera = null;	// The Main Camera of the Game

	public Text MissionNumUiText = null;			// The Mission Number to be shown up on the Mission complete panel
	public Text HeliNumText = null;
	public Text MissionCoinsText = null;			// Coins earned of the MissionCompelete to be shown up on the Mission complete panel


	[System.NonSerialized]	// Not to show this value on Inspector
	static public bool MissionComplete = false; //The value of this var can be use from any Script


	/// <summary>
	/// Looked up by name in Awake, which replaces any Inspector value; GameObject.Find returns null
	/// if no active object has that name.
	/// </summary>
	public GameObject IntAds = null;
	public GameObject IntAdsVideo = null;


	public GameObject JumpingCrouchingTex = null;
	public GameObject AirCamerasTex = null;

	public GameObject TwoFingers = null;

	public GUITexture EndMissionTexture;
	/// <summary>
	/// One of the triggers for the ending block in every branch; it starts false.
	/// </summary>
	private bool EndMission = false;

	public GameObject CameraScreen;
	public GameObject RatePanel;

	public Text SkillLevel;
	public Text DifficultyText;
	/// <summary>
	/// Score thresholds read by SkilLevelFN; each is the lower bound of the next tier, so they are
	/// expected in ascending order.
	/// </summary>
	public int notGoodScore;
	public int accebtableScore;
	public int goodScore;
	public int competentScore;
	public int superiorScore;
	public GameObject[] Stars;
	public int koko= 0;

	
	/// <summary>
	/// StarsOff has to run here, before any rating, because SkilLevelFN only turns a star on and
	/// never turns one off.
	/// </summary>
	public virtual void Awake () 
	{
       if (TwoFingers != null)
			TwoFingers.SetActive (false);
		StarsOff ();
		IntAds = GameObject.Find("IntAds");
		IntAdsVideo = GameObject.Find("IntAdsVideo");
		NewUpgrading.SetActive(false);

		AirCamerasTex.SetActive (true);
		JumpingCrouchingTex.SetActive (true);

		// The flag is static, so it would stay false from a previous mission's ending unless it is
		// set back here.
		ControlMe.canControl = true;

		Crouching_Jumping_Controlling (); 

		CanvasTexturesAndTexts.SetActive (true);
		MyTaxtures.SetActive (true);

		MissionIsDone = false;   	// For now mission not ended and not completed yet


		DestroiedHelicopters = 0;  // Reset the value
	}

	

	/// <summary>
	/// Runs per physics step rather than per frame; the scene name selects at most one branch, and
	/// a scene matching no name only updates the helicopter counter text.
	/// </summary>
	public virtual void FixedUpdate()	
	{
		// Concatenating with an empty string turns the count into text, for example 3 becomes "3".
		HeliNumText.text = string.Empty+DestroiedHelicopters;
		if (Application.loadedLevelName == "Training") 
		{
			
			// Training is mission 0 and is the only scene that ends on a helicopter count instead
			// of on the player's death.
			MissionNumber = 0;


			MissionNumUiText.text = "  "+MissionNumber;
			

			// Completes once the count reaches HelicopterShouldDistroy, even when two kills in one
			// step carry it past. The K key forces the same ending.
			if ((DestroiedHelicopters >= HelicopterShouldDistroy && !MeHealth.MeIsDead) || EndMission == true || Input.GetKey (KeyCode.K))			// If the number of the helicopters we should destroy reached
			{
				
				// Hides the camera screen object and returns the view to the main camera before
				// the panel appears.
				CameraScreen.SetActive (false);
				AirCamera.parent = null;
				MainCamera.enabled = true;

				MissionComplete = true;

				JumpingCrouchingTex.SetActive (false);
				AirCamerasTex.SetActive (false);
				// Stops player input while the completion panel is shown.
				ControlMe.canControl = false;
				CanvasTexturesAndTexts.SetActive (false);
				MyTaxtures.SetActive (false);

				CompletePanel.SetActive (true);		
				Debug.Log ("3aw99");

				// Returns to the Main scene 4.5 seconds later; Invoke finds GoMainFN by its name,
				// so renaming that method breaks this call without a compile error.
				Invoke ("GoMainFN", 4.5f);		
			}
		}
		else if (Application.loadedLevelName == "EasyJungle") 
		{
			
			MissionNumber = 1;

			
			MissionNumUiText.text = "  "+MissionNumber;
			


			// Ends when the player is dead and has scored at least one point, when EndMission is
			// set, or while C is held; a death at score 0 does not end the mission through this
			// test.
			if ((MeHealth.MeIsDead && Score.CurrentScore > 0) || (EndMission == true || Input.GetKey (KeyCode.C)))
			{
				CameraScreen.SetActive (false);
				AirCamera.parent = null;
				MainCamera.enabled = true;

				MissionComplete = true;

				JumpingCrouchingTex.SetActive (false);
				AirCamerasTex.SetActive (false);
				ControlMe.canControl = false;
				CanvasTexturesAndTexts.SetActive (false);
				MyTaxtures.SetActive (false);

				CompletePanel.SetActive (true);
				// Only the label and the follow-up scene differ between the Easy, Medium and Hard
				// branches.
				DifficultyText.text = "EASY JUNGLE";
				// The score is shown in the coins text field of the panel.
				MissionCoinsText.text = string.Empty+Score.CurrentScore;
				// Called after the panel is active, so the chosen star and label appear on it.
				SkilLevelFN();
				// TwoFingers is optional, so it is checked for null before use.
				if (TwoFingers != null)
					TwoFingers.SetActive (false);
			}
		}	
		else if (Application.loadedLevelName == "EasySnow") 
		{
			
			MissionNumber = 2;

		
			MissionNumUiText.text = "  "+MissionNumber;
			


			// Same ending as EasyJungle with the label EASY SNOW; no scene load is scheduled in
			// this branch, so the panel stays up.
			if ((MeHealth.MeIsDead && Score.CurrentScore > 0) || (EndMission == true || Input.GetKey (KeyCode.C)))
			{
				
				CameraScreen.SetActive (false);
				AirCamera.parent = null;
				MainCamera.enabled = true;

				MissionComplete = true;

				JumpingCrouchingTex.SetActive (false);
				AirCamerasTex.SetActive (false);

				JumpingCrouchingTex.SetActive (false);
				AirCamerasTex.SetActive (false);
				CompletePanel.SetActive (true);
				DifficultyText.text = "EASY SNOW";
				MissionCoinsText.text = string.Empty+Score.CurrentScore;
				SkilLevelFN();
				ControlMe.canControl = false;
				CanvasTexturesAndTexts.SetActive (false);
				MyTaxtures.SetActive (false);
				if (TwoFingers != null)
					TwoFingers.SetActive (false);
			}
		}	
		else if (Application.loadedLevelName == "EasyDesert") 
		{
			
			MissionNumber = 3;

			
			MissionNumUiText.text = "  "+MissionNumber;
			


			if ((MeHealth.MeIsDead && Score.CurrentScore > 0) || (EndMission == true || Input.GetKey (KeyCode.C)))
			{
				
				CameraScreen.SetActive (false);
				AirCamera.parent = null;
				MainCamera.enabled = true;

				MissionComplete = true;

				JumpingCrouchingTex.SetActive (false);
				AirCamerasTex.SetActive (false);

				CompletePanel.SetActive (true);
				DifficultyText.text = "EASY DESERT";
				MissionCoinsText.text = string.Empty+Score.CurrentScore;
				SkilLevelFN();
				ControlMe.canControl = false;
				CanvasTexturesAndTexts.SetActive (false);
				MyTaxtures.SetActive (false);
				if (TwoFingers != null)
					TwoFingers.SetActive (false);
			}
		}
		else if (Application.loadedLevelName == "EasyMilitary") 
		{
			
			MissionNumber = 4;


			MissionNumUiText.text = "  "+MissionNumber;
			


			if ((MeHealth.MeIsDead && Score.CurrentScore > 0) || (EndMission == true || Input.GetKey (KeyCode.C)))
			{
				
				CameraScreen.SetActive (false);
				AirCamera.parent = null;
				MainCamera.enabled = true;

				MissionComplete = true;

				JumpingCrouchingTex.SetActive (false);
				AirCamerasTex.SetActive (false);

				CompletePanel.SetActive (true);
				DifficultyText.text = "EASY MILITARY";
				MissionCoinsText.text = string.Empty+Score.CurrentScore;
				SkilLevelFN();
				ControlMe.canControl = false;
				CanvasTexturesAndTexts.SetActive (false);
				MyTaxtures.SetActive (false);
				if (TwoFingers != null)
					TwoFingers.SetActive (false);
				
				// EasyMilitary, MedJungle, MedDesert, MedMilitary, HardSnow, HardDesert and
				// HardMilitary move to DifficultyChoosen 4.5 seconds after the panel; EasyJungle,
				// EasySnow, EasyDesert, MedSnow and HardJungle schedule nothing.
				Invoke ("DifficultyScene", 4.5f);
			} 
		}
		else if (Application.loadedLevelName == "MedJungle")
		{
			
			// Mission numbers run in order: Easy scenes 1 to 4, Medium 5 to 8 and Hard 9 to 12,
			// each group in Jungle, Snow, Desert, Military order.
			MissionNumber = 5;

	
			MissionNumUiText.text = "  "+MissionNumber;
	

			if ((MeHealth.MeIsDead && Score.CurrentScore > 0) || (EndMission == true || Input.GetKey (KeyCode.C)))
			{
				
				CameraScreen.SetActive (false);
				AirCamera.parent = null;
				MainCamera.enabled = true;

				MissionComplete = true;

				JumpingCrouchingTex.SetActive (false);
				AirCamerasTex.SetActive (false);

				CompletePanel.SetActive (true);
				DifficultyText.text = "MEDIUM JUNGLE";
				MissionCoinsText.text = string.Empty+Score.CurrentScore;
				SkilLevelFN();
				ControlMe.canControl = false;
				CanvasTexturesAndTexts.SetActive (false);
				MyTaxtures.SetActive (false);
				if (TwoFingers != null)
					TwoFingers.SetActive (false);
				Invoke ("DifficultyScene", 4.5f);
			} 
		}	
		else if (Application.loadedLevelName == "MedSnow") 
		{
			
			MissionNumber = 6;

		
			MissionNumUiText.text = "  "+MissionNumber;
		

			// Like the other Medium scenes, this one needs a positive score at death; unlike
			// MedJungle, MedDesert and MedMilitary, it loads no scene afterwards.
			if ((MeHealth.MeIsDead && Score.CurrentScore > 0) || (EndMission == true || Input.GetKey (KeyCode.C)))	
			{
			
				CameraScreen.SetActive (false);
				AirCamera.parent = null;
				MainCamera.enabled = true;

				MissionComplete = true;

				JumpingCrouchingTex.SetActive (false);
				AirCamerasTex.SetActive (false);

				CompletePanel.SetActive (true);
				DifficultyText.text = "MEDIUM SNOW";
				MissionCoinsText.text = string.Empty+Score.CurrentScore;
				SkilLevelFN();
				ControlMe.canControl = false;
				CanvasTexturesAndTexts.SetActive (false);
				MyTaxtures.SetActive (false);
				if (TwoFingers != null)
					TwoFingers.SetActive (false);
			}
		}	
		else if (Application.loadedLevelName == "MedDesert") 
		{
			
			MissionNumber = 7;


			MissionNumUiText.text = "  "+MissionNumber;
			


			if ((MeHealth.MeIsDead && Score.CurrentScore > 0) || (EndMission == true || Input.GetKey (KeyCode.C)))
			{
				
				CameraScreen.SetActive (false);
				AirCamera.parent = null;
				MainCamera.enabled = true;

				MissionComplete = true;

				JumpingCrouchingTex.SetActive (false);
				AirCamerasTex.SetActive (false);

				CompletePanel.SetActive (true);
				DifficultyText.text = "MEDIUM DESERT";
				MissionCoinsText.text = string.Empty+Score.CurrentScore;
				SkilLevelFN();
				ControlMe.canControl = false;
				CanvasTexturesAndTexts.SetActive (false);
				MyTaxtures.SetActive (false);
				if (TwoFingers != null)
					TwoFingers.SetActive (false);
				Invoke ("DifficultyScene", 4.5f);
			}
		}
		else if (Application.loadedLevelName == "MedMilitary") 
		{
			
			MissionNumber = 8;

		
			MissionNumUiText.text = "  "+MissionNumber;
		

			if ((MeHealth.MeIsDead && Score.CurrentScore > 0) || (EndMission == true || Input.GetKey (KeyCode.C)))
			{
				
				CameraScreen.SetActive (false);
				AirCamera.parent = null;
				MainCamera.enabled = true;

				MissionComplete = true;

				JumpingCrouchingTex.SetActive (false);
				AirCamerasTex.SetActive (false);

				CompletePanel.SetActive (true);
				DifficultyText.text = "MEDIUM MILITARY";
				MissionCoinsText.text = string.Empty+Score.CurrentScore;
				SkilLevelFN();
				ControlMe.canControl = false;
				CanvasTexturesAndTexts.SetActive (false);
				MyTaxtures.SetActive (false);
				if (TwoFingers != null)
					TwoFingers.SetActive (false);
				Invoke ("DifficultyScene", 4.5f);
			} 
		}
		else if (Application.loadedLevelName == "HardJungle") 
		{
			
			// The Hard scenes use the same test; HardJungle is the only one of them that leaves
			// the panel up without loading another scene.
			MissionNumber = 9;

			
			MissionNumUiText.text = "  "+MissionNumber;
			


			if ((MeHealth.MeIsDead && Score.CurrentScore > 0) || (EndMission == true || Input.GetKey (KeyCode.C)))
			{
				
				CameraScreen.SetActive (false);
				AirCamera.parent = null;
				MainCamera.enabled = true;

				MissionComplete = true;

				JumpingCrouchingTex.SetActive (false);
				AirCamerasTex.SetActive (false);

				CompletePanel.SetActive (true);
				DifficultyText.text = "HARD JUNGLE";
				MissionCoinsText.text = string.Empty+Score.CurrentScore;
				SkilLevelFN();
				ControlMe.canControl = false;
				CanvasTexturesAndTexts.SetActive (false);
				MyTaxtures.SetActive (false);
				if (TwoFingers != null)
					TwoFingers.SetActive (false);
			}
		}	
		else if (Application.loadedLevelName == "HardSnow") 
		{
			
			MissionNumber = 10;


			MissionNumUiText.text = "  "+MissionNumber;
			


			if ((MeHealth.MeIsDead && Score.CurrentScore > 0) || (EndMission == true || Input.GetKey (KeyCode.C)))
			{
				
				CameraScreen.SetActive (false);
				AirCamera.parent = null;
				MainCamera.enabled = true;

				MissionComplete = true;

				JumpingCrouchingTex.SetActive (false);
				AirCamerasTex.SetActive (false);

				CompletePanel.SetActive (true);
				DifficultyText.text = "HARD SNOW";
				MissionCoinsText.text = string.Empty+Score.CurrentScore;
				SkilLevelFN();
				ControlMe.canControl = false;
				CanvasTexturesAndTexts.SetActive (false);
				MyTaxtures.SetActive (false);
				if (TwoFingers != null)
					TwoFingers.SetActive (false);
				Invoke ("DifficultyScene", 4.5f);
			}
		}
		else if (Application.loadedLevelName == "HardDesert") 
		{
			
			MissionNumber = 11;

			
			MissionNumUiText.text = "  "+MissionNumber;
		

			if ((MeHealth.MeIsDead && Score.CurrentScore > 0) || (EndMission == true || Input.GetKey (KeyCode.C)))
			{
				
				CameraScreen.SetActive (false);
				AirCamera.parent = null;
				MainCamera.enabled = true;

				MissionComplete = true;

				JumpingCrouchingTex.SetActive (false);
				AirCamerasTex.SetActive (false);

				CompletePanel.SetActive (true);
				DifficultyText.text = "HARD DESERT";
				MissionCoinsText.text = string.Empty+Score.CurrentScore;
				SkilLevelFN();
				ControlMe.canControl = false;
				CanvasTexturesAndTexts.SetActive (false);
				MyTaxtures.SetActive (false);
				if (TwoFingers != null)
					TwoFingers.SetActive (false);
				Invoke ("DifficultyScene", 4.5f);
			}
		}
		else if (Application.loadedLevelName == "HardMilitary") 
		{
			
			MissionNumber = 12;

		
			MissionNumUiText.text = "  "+MissionNumber;
		

			// Same condition as every other level scene; this branch sets the highest mission
			// number, 12.
			if ((MeHealth.MeIsDead && Score.CurrentScore > 0) || (EndMission == true || Input.GetKey (KeyCode.C)))
			{
				
				CameraScreen.SetActive (false);
				AirCamera.parent = null;
				MainCamera.enabled = true;

				MissionComplete = true;

				JumpingCrouchingTex.SetActive (false);
				AirCamerasTex.SetActive (false);

				CompletePanel.SetActive (true);
				DifficultyText.text = "HARD MILITARY";
				MissionCoinsText.text = string.Empty+Score.CurrentScore;
				SkilLevelFN();
				ControlMe.canControl = false;
				CanvasTexturesAndTexts.SetActive (false);
				MyTaxtures.SetActive (false);
				if (TwoFingers != null)
					TwoFingers.SetActive (false);
				Invoke ("DifficultyScene", 4.5f);
			}
		}
	}

	/// <summary>
	/// Reads purchase flags from PlayerPrefs, and GetInt returns 0 for a missing key, so a fresh
	/// install shows neither button. A purchased jump also sets the static Jumping.JumpingEnabled,
	/// while an unpurchased one leaves that flag as it was; crouching only toggles its image.
	/// </summary>
	public virtual void Crouching_Jumping_Controlling ()
	{
		//Jumping
		if (PlayerPrefs.GetInt ("JumpingBuyingDone") == 1) 
		{
			Jumping.JumpingEnabled = true;
			JumpingImage.SetActive (true);
		}
		else
		{
			JumpingImage.SetActive (false);
		}
		//Crouching
		if (PlayerPrefs.GetInt ("CrouchBuyingDone") == 1) 
		{
			CrouchingImage.SetActive (true);

		}
		else
		{
			CrouchingImage.SetActive (false);
		}
	}

	/// <summary>
	/// Loads a scene by name, so that scene must be in the build settings; nothing in this class
	/// calls it.
	/// </summary>
	public virtual void UpgradeSceneFN()
	{
		Debug.Log ("UpgradeSceneFN");
		Application.LoadLevel ("Upgrade Scene");
	}

	/// <summary>
	/// Reached through Invoke from the ending branches that schedule a scene change.
	/// </summary>
	public virtual void DifficultyScene ()
	{
		Application.LoadLevel ("DifficultyChoosen");
	}

	/// <summary>
	/// Reached through Invoke from the Training branch only.
	/// </summary>
	public virtual void GoMainFN ()
	{
		Application.LoadLevel ("Main");
	}

	/// <summary>
	/// Only shows the panel; RatePanel must be assigned or this call throws.
	/// </summary>
	public virtual void RatePanelFN()
	{
		
		RatePanel.SetActive(true);
	}

	/// <summary>
	/// Picks one tier from Score.CurrentScore against the five thresholds and shows that tier's
	/// star and label. With thresholds 100, 200, 300, 400, 500, a score of 150 passes the first
	/// test (above 100, below 200, not 0) and gets star 0; 250 gets star 1; 520 gets star 4.
	/// </summary>
	public virtual void SkilLevelFN()
	{

		// The first test takes every score below accebtableScore. The != 0 part only matters when
		// notGoodScore is negative, since otherwise 0 is already caught by the <= test.
		if (Score.CurrentScore <= notGoodScore || (	Score.CurrentScore > notGoodScore 

			&&																Score.CurrentScore < accebtableScore && Score.CurrentScore !=0))
		{
			Stars [0].SetActive (true);
			SkillLevel.text = "NOT GOOD FIGHTER";	
		}
		else if (Score.CurrentScore >= accebtableScore && Score.CurrentScore < goodScore) 
		{
			Stars [1].SetActive (true);
			SkillLevel.text = "ACCEBTABLE FIGHTER";
		}
		else if (Score.CurrentScore >= goodScore && Score.CurrentScore < competentScore) 
		{
			Stars [2].SetActive (true);
			SkillLevel.text = "GOOD FIGHTER";
		}
		else if (Score.CurrentScore >= competentScore && Score.CurrentScore < superiorScore) 
		{
			Stars [3].SetActive (true);
			SkillLevel.text = "COMPETENT FIGHTER";
		}
		else if (Score.CurrentScore >= superiorScore)
		{
			Stars [4].SetActive (true);
			SkillLevel.text = "SUPERIOR FIGHTER";
		}

	}

	/// <summary>
	/// Hides the stars by fixed index, so Stars must hold at least five entries; any entries beyond
	/// the fifth are left as they are.
	/// </summary>
	public virtual void StarsOff()
	{
		Stars [0].SetActive (false);
		Stars [1].SetActive (false);
		Stars [2].SetActive (false);
		Stars [3].SetActive (false);
		Stars [4].SetActive (false);
	}
}
