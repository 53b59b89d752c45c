/*
 * Tracks the player's health in the training scene through the fill amount of a UI image, which
 * both shows and stores it, and routes every damage and healing path through ChangeHealth. Trigger
 * contacts apply chunk and mine damage or collect health boxes and rockets, and the hitMe_*
 * methods apply random damage for each weapon type. Each frame, Update lowers the background music
 * near enemy tanks, sets the shared InstaChunk flag, and starts LevelFailedFN, which runs the
 * death sequence once health reaches zero. Awake resets the UI, the time scale and MeIsDead before
 * play begins.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MeHealthTraining : MonoBehaviour {
	public GameObject FailedPanel;
	public AudioClip DeathSound;
	public bool CameraIsRotate;
	public GameObject GunMan;
	public UnityEngine.UI.Image HealthBar;
	public Transform cam;
	public float FST_VaHealthT90;
	public float SND_VaHealthT90;
	public float FST_VaHealthTiger;
	public float SND_VaHealthTiger;
	/// <summary>
	/// The Apache damage range is fixed in code rather than exposed; each hit removes between 0.001
	/// and 0.1 of the full bar.
	/// </summary>
	float SND_VaHealthApache=.001f;
	float FST_VaHealthApache=.1f;
	public GameObject TrainingBar;
	// Stands for MeHealth.MeIsDead, which the other scripts read.
	public static bool MeIsDead { get { return MeHealth.MeIsDead; } set { MeHealth.MeIsDead = value; } }
	public Vector3 localPos;
	public GameObject MineExplosion;
	public Vector3 view;
	public GameObject MeGraphics;
	public bool Dec_music;
	[System.NonSerialized]
	public static bool InstaChunk;
	[System.NonSerialized]
	public static bool BullitHitMe;
	[System.NonSerialized]
	public static MeHealthTraining myhealth;
	public AudioClip PickUpSound;
	public GameObject BloodScreen;
	public GameObject CanvasTexturesAndTexts;
	public GameObject JumpingCrouchingTex;
	public GameObject LoadingScreen;
	public  Transform  SecondCamera;
	public Camera MainCamera;
	public GameObject	AirCamerasTex;
	public GameObject	FirstGroupTex;
	public GameObject	SecondGroupTex;
	public GameObject	CameraScreen;
	public GameObject MCube;
	public Transform EnemyTank_1;
	public Transform EnemyTank_2;
	public Transform EnemyTank_3;
	public Transform EnemyTank_4;
	public Transform EnemyTank_5;
	public Transform EnemyTank_6;
	public Transform EnemyTank_7;
	/// <summary>
	/// Remaining uses of UseHealth, shown in HealthUsingTimeText.
	/// </summary>
	public int HealthUsingTime;
	public UnityEngine.UI.Text HealthUsingTimeText;
	public void Update(){
		BGmusicControlling();
		InstantiateRBGChunk();
		// A coroutine is started every frame, but LevelFailedFN does nothing unless health is
		// empty and MeIsDead is false, so the death sequence runs a single time.
		StartCoroutine(LevelFailedFN());
	}
	public void Start(){
		// Set in Start, so it is still unset while other objects run their Awake.
		myhealth=this;
		}
	public void Awake(){
		// When no uses are configured, the counter text keeps its scene value.
		if(HealthUsingTime!=0)
		HealthUsingTimeText.text="" + HealthUsingTime;
		TrainingBar.SetActive(true);
		// The time scale and the static mission flag persist across scene loads, so they are reset
		// here along with the full bar.
		Time.timeScale=1;
		MissionDone.MissionComplete=false;
		MCube.SetActive(true);
		AirCamerasTex.SetActive(true);
		Dec_music=false;
		CanvasTexturesAndTexts.SetActive(true);
		FirstGroupTex.SetActive(true);
		SecondGroupTex.SetActive(true);
		JumpingCrouchingTex.SetActive(true);
		HealthBar.fillAmount=1;
	MeIsDead=false;
	}
	/// <summary>
	/// All health changes pass through here; Unity clamps fillAmount to 0..1, so anything above
	/// full or below empty is dropped, and a bar at 0 triggers LevelFailedFN on the following
	/// Update.
	/// </summary>
	public virtual void ChangeHealth(float Adjust){
		HealthBar.fillAmount += Adjust;
	}
	public virtual void hitMe_T90_Bullet(){
		// The MeIsDead check guards only the health change; the blood screen and its timed hide
		// run on every hit.
		if(!MeIsDead)
			ChangeHealth(Random.Range(-FST_VaHealthT90, -SND_VaHealthT90));
			BloodScreen.SetActive(true);
			Invoke ("hideBlood", Random.Range(0.3f , 0.5f));
	}
	public virtual void hitMe_Tiger_Bullet(){
		// Same structure as the T-90 hit, using the Tiger damage range.
		if(!MeIsDead)
			ChangeHealth(Random.Range(-FST_VaHealthTiger, -SND_VaHealthTiger));
		BloodScreen.SetActive(true);
		Invoke ("hideBlood", Random.Range(0.3f , 0.5f));
	}
	public virtual void hitMe_Apache_Bullet(){
		// Unlike the tank hits, the whole response, including the blood screen, is skipped once
		// dead.
		if(!MeIsDead){
		ChangeHealth(Random.Range(-FST_VaHealthApache, -SND_VaHealthApache));
			BloodScreen.SetActive(true);
			Invoke ("hideBlood", Random.Range(0.3f , 0.5f));
		}
	}
	public virtual void OnTriggerEnter(Collider hit){
		if(hit.gameObject.tag == "Chunk"){
			// A chunk takes 0.8 to 1.0 of the bar in one contact, and the chunk object is left in
			// place.
			ChangeHealth(Random.Range(-0.8f, -1.0f));
		}
		else if(hit.gameObject.tag == "Mine-50"){
			// Both mine tags spawn the explosion at the player, apply damage, flash the blood
			// screen and remove the mine so it cannot trigger twice.
			Instantiate(MineExplosion, transform.position, Quaternion.identity);
			ChangeHealth(Random.Range(-0.11f, -0.13f));
			BloodScreen.SetActive(true);
			Invoke ("hideBlood", Random.Range(0.3f , 0.5f));
			Destroy(hit.gameObject);
		}

		else if(hit.gameObject.tag == "Mine-100"){
			Instantiate(MineExplosion, transform.position, Quaternion.identity);
			ChangeHealth(Random.Range(-0.15f, -0.22f));
			BloodScreen.SetActive(true);
			Invoke ("hideBlood", Random.Range(0.3f , 0.5f));
			Destroy(hit.gameObject);
		}
		else if(hit.gameObject.tag == "HealthBox"){
			// A full bar leaves the box in the scene for later.
			if(HealthBar.fillAmount >= 1){
				return;
			}
			// Dec_music lowers the background music in BGmusicControlling until Dec_musicFN clears
			// it 1.5 seconds later.
			Dec_music=true;
			ChangeHealth(Random.Range(0.15f, 0.23f));
			audio.PlayOneShot(PickUpSound);
			Invoke ("Dec_musicFN",1.5f );
			Destroy(hit.gameObject);
		}
		else if(hit.gameObject.tag == "OneRBG" && Shoot.bulletsNum <= 14){
			Shoot.bulletsNum += 1;
			Dec_music=true;
			// The new count is stored in PlayerPrefs under BulletsNow.
			PlayerPrefs.SetInt("BulletsNow", Shoot.bulletsNum);
			audio.PlayOneShot(PickUpSound);
			Invoke ("Dec_musicFN",1.5f );
			Destroy(hit.gameObject);
			Manager.ButtonPressed = false;
		}
		else if(hit.gameObject.tag == "TwoRBG" && Shoot.bulletsNum <= 13){
			Dec_music=true;
			Shoot.bulletsNum += 2;
			PlayerPrefs.SetInt("BulletsNow", Shoot.bulletsNum);
			audio.PlayOneShot(PickUpSound);
			Invoke ("Dec_musicFN",1.5f );
			Destroy(hit.gameObject);
			Manager.ButtonPressed = false;
		}
		else if(hit.gameObject.tag == "TwoRBG" && Shoot.bulletsNum == 14){
			Shoot.bulletsNum += 1;
			Dec_music=true;
			PlayerPrefs.SetInt("BulletsNow", Shoot.bulletsNum);
			audio.PlayOneShot(PickUpSound);
			Invoke ("Dec_musicFN",1.5f );
			Destroy(hit.gameObject);
		}
		}

	public virtual IEnumerator LevelFailedFN(){

		// MissionComplete blocks the death sequence once the mission has been won.
		if(HealthBar.fillAmount <=0  && !MeIsDead && !MissionDone.MissionComplete){

			// Set before the yield so that coroutines started on later frames fail the check.
			MeIsDead = true;
			CameraScreen.SetActive(false);
			SecondCamera.parent=null;
			MainCamera.enabled=true;
			audio.mute = false;
			MCube.SetActive(false);

			animation.Play("DeathAnim2");
			audio.PlayOneShot(DeathSound);
			GunMan.SetActive(false);
			CanvasTexturesAndTexts.SetActive(false);
			FirstGroupTex.SetActive(false);
			SecondGroupTex.SetActive(false);
			JumpingCrouchingTex.SetActive(false);
			ControlMe.canControl = false;
			AirCamerasTex.SetActive(false);
			TrainingBar.SetActive(false);

			// After two seconds for the death animation and sound, audio is muted and All_Stages
			// is loaded; the loading screen is optional.
			yield return new WaitForSeconds(2);
			audio.mute = true;
			if(LoadingScreen)
				LoadingScreen.SetActive(true);
			Application.LoadLevel("All_Stages");

		}
	}
	public virtual void hideBlood(){
		BloodScreen.SetActive(false);
	}
	public virtual void Dec_musicFN(){
		Dec_music=false;
	}
	public virtual void InstantiateRBGChunk(){

		// A missing tank keeps distance 0, so every range test also checks the reference; without
		// that check an unassigned slot would count as in range.
		float distancebetwen_Me_EnemyTank_1 = 0;
		if(EnemyTank_1)
			distancebetwen_Me_EnemyTank_1 = Vector3.Distance (EnemyTank_1.position, transform.position);
		float distancebetwen_Me_EnemyTank_2 = 0;
		if(EnemyTank_2)
			distancebetwen_Me_EnemyTank_2 = Vector3.Distance (EnemyTank_2.position, transform.position);
		float distancebetwen_Me_EnemyTank_3 = 0;
		if(EnemyTank_3)
			distancebetwen_Me_EnemyTank_3 = Vector3.Distance (EnemyTank_3.position, transform.position);
		float distancebetwen_Me_EnemyTank_4 = 0;
		if(EnemyTank_4)
			distancebetwen_Me_EnemyTank_4 = Vector3.Distance (EnemyTank_4.position, transform.position);
		float distancebetwen_Me_EnemyTank_5 = 0;
		if(EnemyTank_5)
			distancebetwen_Me_EnemyTank_5 = Vector3.Distance (EnemyTank_5.position, transform.position);
		float distancebetwen_Me_EnemyTank_6 = 0;
		if(EnemyTank_6)
			distancebetwen_Me_EnemyTank_6 = Vector3.Distance (EnemyTank_6.position, transform.position);
		float distancebetwen_Me_EnemyTank_7 = 0;
		if(EnemyTank_7)
			distancebetwen_Me_EnemyTank_7 = Vector3.Distance (EnemyTank_7.position, transform.position);

		// The else-if chain sets InstaChunk true when any assigned tank is within 30 units and
		// false otherwise; for example, tank 3 at 25 units sets it even if tanks 1 and 2 are far
		// away.
		if(distancebetwen_Me_EnemyTank_1 <= 30f && EnemyTank_1){
			InstaChunk=true;
		}
		
		else if(distancebetwen_Me_EnemyTank_2 <= 30f && EnemyTank_2){
			InstaChunk=true;
		}
		
		else if(distancebetwen_Me_EnemyTank_3 <= 30f && EnemyTank_3){
			InstaChunk=true;
		}

		else if(distancebetwen_Me_EnemyTank_4 <= 30f && EnemyTank_4){
			InstaChunk=true;
		}
		
		else if(distancebetwen_Me_EnemyTank_5 <= 30f && EnemyTank_5){
			InstaChunk=true;
		} 
		
		else if(distancebetwen_Me_EnemyTank_6 <= 30f && EnemyTank_6){
			InstaChunk=true;
		} 
		
		else if(distancebetwen_Me_EnemyTank_7 <= 30f && EnemyTank_7){
			InstaChunk=true;
		} 

		else InstaChunk=false;
	}
	public virtual void  BGmusicControlling(){
		float distancebetwen_Me_EnemyTank_1 = 0;
		if(EnemyTank_1)
			distancebetwen_Me_EnemyTank_1 = Vector3.Distance (EnemyTank_1.position, transform.position);
		float distancebetwen_Me_EnemyTank_2 = 0;
		if(EnemyTank_2)
			distancebetwen_Me_EnemyTank_2 = Vector3.Distance (EnemyTank_2.position, transform.position);
		float distancebetwen_Me_EnemyTank_3 = 0;
		if(EnemyTank_3)
			distancebetwen_Me_EnemyTank_3 = Vector3.Distance (EnemyTank_3.position, transform.position);
		float distancebetwen_Me_EnemyTank_4 = 0;
		if(EnemyTank_4)
			distancebetwen_Me_EnemyTank_4 = Vector3.Distance (EnemyTank_4.position, transform.position);
		float distancebetwen_Me_EnemyTank_5 = 0;
		if(EnemyTank_5)
			distancebetwen_Me_EnemyTank_5 = Vector3.Distance (EnemyTank_5.position, transform.position);
		float distancebetwen_Me_EnemyTank_6 = 0;
		if(EnemyTank_6)
			distancebetwen_Me_EnemyTank_6 = Vector3.Distance (EnemyTank_6.position, transform.position);
		float distancebetwen_Me_EnemyTank_7 = 0;
		if(EnemyTank_7)
			distancebetwen_Me_EnemyTank_7 = Vector3.Distance (EnemyTank_7.position, transform.position);
		// Music volume drops to 0.1 when any assigned tank is within 50 units or a pickup or
		// button asks for it, and returns to 0.4 otherwise; an object tagged GMusic must exist
		// every frame.
		if(
			(distancebetwen_Me_EnemyTank_1 <= 50f && EnemyTank_1)
			|| (distancebetwen_Me_EnemyTank_2 <= 50f && EnemyTank_2)
			|| (distancebetwen_Me_EnemyTank_3 <= 50f && EnemyTank_3)
			|| (distancebetwen_Me_EnemyTank_4 <= 50f && EnemyTank_4)
			|| (distancebetwen_Me_EnemyTank_5 <= 50f && EnemyTank_5)
			|| (distancebetwen_Me_EnemyTank_6 <= 50f && EnemyTank_6)
			|| (distancebetwen_Me_EnemyTank_7 <= 50f && EnemyTank_7)
			|| Dec_music ||  ButtonManager.DecMusicSound)
			GameObject.FindWithTag("GMusic").audio.volume = .1f;
		else GameObject.FindWithTag("GMusic").audio.volume = .4f;
	}
		public void UseHealth(){
		// No use is spent while the bar is at 0.92 or more.
		if(HealthBar.fillAmount >=.92f){
			return;
		}
		if(HealthUsingTime>0){
			// Restores between 0.08 and 0.53 of the bar, and the fillAmount clamp discards any
			// excess; for example, 0.6 plus 0.5 ends at 1.
			ChangeHealth(Random.Range(8*.1f*.1f, .53f));
			HealthUsingTime--;
			HealthUsingTimeText.text="" + HealthUsingTime;
			if(HealthUsingTime <= 0)
				HealthUsingTime=0;
		}
	}
}
