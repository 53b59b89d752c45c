/*
 * Keeps the player's health as the fill of a UI bar, where 0 is dead and 1 is full. Awake resets
 * the shared static flags and sets the health-kit count by scene name. Trigger hits and the Apache
 * bullet lower or raise the fill through ChangeHealth, and pickups also add rocket ammo. Update
 * polls LevelFailedFN every frame, and it runs the death sequence once when the fill reaches zero.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MeHealth : MonoBehaviour
{
    public GameObject FailedPanel;
    public AudioClip DeathSound;
    public bool CameraIsRotate;

    public GameObject GunMan;
    public Image HealthBar;
    public Transform CameraTransform;
    public float FST_VaHealthApache;
    public float SND_VaHealthApache;
    public float Fst_Chunk;
    public float Snd_Chunk;
    public Transform MePositionsCubesTest;
    /// <summary>
    /// Read by the helicopter spawners to stop spawning; set once per death in LevelFailedFN and
    /// cleared in Awake.
    /// </summary>
    public static bool MeIsDead;
    public static bool InstaChunk;
    public static bool BullitHitMe;
    public Vector3 localPos;
    public GameObject MineExplosion;
    public Vector3 view;

    public static MeHealth myhealth;
    public GameObject MeGraphics;
    public bool Dec_music;
    public AudioClip PickUpSound;
    public GameObject BloodScreen;
    public GameObject CanvasTexturesAndTexts;
    public GameObject JumpingCrouchingTex;
    public Transform SecondCamera;
    public Camera MainCamera;
    public GameObject AirCamerasTex;

    public GameObject FirstGroupTex;
    public GameObject SecondGroupTex;
    public GameObject CameraScreen;
    public GameObject MCube;

    /// <summary>
    /// Health kits left for UseHealth; it stays zero for any scene not named in
    /// Control_Health_Using.
    /// </summary>
    private int HealthUsingTime;
    public Text HealthUsingTimeText;

    public void Start()
    {
        // Static handle to the latest MeHealth that has started.
        myhealth = this;
    }

    public void Awake()
    {
        Control_Health_Using();
        // A zero count leaves the label as it was set in the scene.
        if (HealthUsingTime != 0)
            HealthUsingTimeText.text = "" + HealthUsingTime;
        /////////////////// Mine ///////////////////
        MePositionsCubesTest = GameObject.FindGameObjectWithTag("MePositionsCubesTest").transform;
        MePositionsCubesTest.active = false;
        ///////////////////////////////////////////
        Time.timeScale = 1f;
        // Cleared so a completion flag left over from an earlier level does not block the death
        // check.
        MissionDone.MissionComplete = false;
        MCube.SetActive(true);
        AirCamerasTex.SetActive(true);
        Dec_music = false;
        CanvasTexturesAndTexts.SetActive(true);

        FirstGroupTex.SetActive(true);
        SecondGroupTex.SetActive(true);
        JumpingCrouchingTex.SetActive(true);

        HealthBar.fillAmount = 1f;
        MeIsDead = false;
    }

    public void Update()
    {
        // A new coroutine is started every frame; only the one that finds health at zero while
        // MeIsDead is still false runs the death steps, because it sets MeIsDead before yielding.
        StartCoroutine(LevelFailedFN());
    }

    public void UseHealth()
    {
        // Kits are refused above 0.92 fill; a heal of up to 0.53 is cut at 1, e.g. 0.9 + 0.3 gives
        // 1.
        if (HealthBar.fillAmount < 0.92f && HealthUsingTime > 0)
        {
            ChangeHealth(Random.Range(0.08f, 0.53f));
            HealthUsingTime -= 1;
            HealthUsingTimeText.text = "" + HealthUsingTime;
            if (HealthUsingTime <= 0)
                HealthUsingTime = 0;
        }
    }

    public void ChangeHealth(float Adjust)
    {
        // Image.fillAmount clamps to 0..1, so health never leaves that range however large Adjust
        // is.
        HealthBar.fillAmount = HealthBar.fillAmount + Adjust;
    }

    public void hitMe_Apache_Bullet()
    {
        if (MeIsDead != true)
        {
            // Damage is drawn between the two public amounts; both are negated so the fill drops.
            ChangeHealth(Random.Range(-FST_VaHealthApache, -SND_VaHealthApache));
            BloodScreen.SetActive(true);
            // The blood overlay shows only as a flash of a few hundredths of a second.
            Invoke("hideBlood", Random.Range(0.03f, 0.05f));
        }
    }

    public void OnTriggerEnter(Collider hit)
    {
        if (hit.gameObject.tag == "Chunk")
        {
            ChangeHealth(Random.Range(-Fst_Chunk, -Snd_Chunk));
        }

        if (hit.gameObject.tag == "Mine-50")
        {
            Instantiate(MineExplosion, transform.position, Quaternion.identity);
            ChangeHealth(Random.Range(-0.33f, -0.5f));
            BloodScreen.SetActive(true);
            Invoke("hideBlood", Random.Range(0.3f, 0.5f));
            Destroy(hit.gameObject);
        }

        if (hit.gameObject.tag == "Mine-100")
        {
            Instantiate(MineExplosion, transform.position, Quaternion.identity);
            // Up to a full bar, so one of these mines can kill from full health.
            ChangeHealth(Random.Range(-0.55f, -1f));
            BloodScreen.SetActive(true);
            Invoke("hideBlood", Random.Range(0.3f, 0.5f));
            Destroy(hit.gameObject);
        }

        if (hit.gameObject.tag == "HealthBox")
        {
            // A box touched at full health is not used and stays in the scene.
            if (HealthBar.fillAmount < 1)
            {
                // Dec_music is raised for 1.5 s around each pickup sound.
                Dec_music = true;
                ChangeHealth(Random.Range(0.15f, 0.23f));
                audio.PlayOneShot(PickUpSound);
                Invoke("Dec_musicFN", 1.5f);
                Destroy(hit.gameObject);
            }
        }

        // Ammo pickups cap the count at 15: 14 plus one gives 15, 13 plus two gives 15, and at 15
        // the pickup is left in place.
        if (hit.gameObject.tag == "OneRBG" && Shoot.bulletsNum <= 14)
        {
            Shoot.bulletsNum++;
            Dec_music = true;
            PlayerPrefs.SetInt("BulletsNow", Shoot.bulletsNum);
            audio.PlayOneShot(PickUpSound);
            Invoke("Dec_musicFN", 1.5f);
            Destroy(hit.gameObject);
            Manager.ButtonPressed = false;
        }

        if (hit.gameObject.tag == "TwoRBG" && Shoot.bulletsNum <= 13)
        {
            Dec_music = true;
            Shoot.bulletsNum += 2;
            PlayerPrefs.SetInt("BulletsNow", Shoot.bulletsNum);
            audio.PlayOneShot(PickUpSound);
            Invoke("Dec_musicFN", 1.5f);
            Destroy(hit.gameObject);
            Manager.ButtonPressed = false;
        }

        else if (hit.gameObject.tag == "TwoRBG" && Shoot.bulletsNum == 14)
        {
            // At 14 a double pickup only adds one, keeping the 15 cap.
            Shoot.bulletsNum += 1;
            Dec_music = true;
            PlayerPrefs.SetInt("BulletsNow", Shoot.bulletsNum);
            audio.PlayOneShot(PickUpSound);
            Invoke("Dec_musicFN", 1.5f);
            Destroy(hit.gameObject);
        }
    }

    public IEnumerator LevelFailedFN()
    {
        // MissionComplete keeps the player from dying after the mission is won.
        if (HealthBar.fillAmount <= 0 && MeIsDead != true && MissionDone.MissionComplete != true)
        {
            MeIsDead = true;
            CameraScreen.SetActive(false);
            // Detached so it no longer follows this object during the death animation.
            SecondCamera.parent = null;
            MainCamera.enabled = true;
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
            // WaitForSeconds runs on scaled time, so a timeScale of 0 would hold this wait.
            yield return new WaitForSeconds(2f);
            audio.mute = true;
            // The failed panel appears only with a score of zero or less.
            if (Score.CurrentScore <= 0)
            {
                FailedPanel.SetActive(true);
            }
        }
    }

    public void hideBlood()
    {
        BloodScreen.SetActive(false);
    }

    public void Dec_musicFN()
    {
        Dec_music = false;
    }

    public void Control_Health_Using()
    {
        // Kit counts are picked by exact scene name; any other name leaves the count at its
        // current value, zero on a fresh component.
        if (Application.loadedLevelName == "Training")
            HealthUsingTime = 8;

        else if (Application.loadedLevelName == "EasyJungle")
            HealthUsingTime = 3;

        else if (Application.loadedLevelName == "MedJungle")
            HealthUsingTime = 2;

        else if (Application.loadedLevelName == "HardJungle")
            HealthUsingTime = 3;

        else if (Application.loadedLevelName == "EasySnow")
            HealthUsingTime = 2;

        else if (Application.loadedLevelName == "MedSnow")
            HealthUsingTime = 4;

        else if (Application.loadedLevelName == "HardSnow")
            HealthUsingTime = 3;

        else if (Application.loadedLevelName == "EasyDesert")
            HealthUsingTime = 2;

        else if (Application.loadedLevelName == "MedDesert")
            HealthUsingTime = 3;

        else if (Application.loadedLevelName == "HardDesert")
            HealthUsingTime = 2;

        else if (Application.loadedLevelName == "EasyMilitary")
            HealthUsingTime = 1;

        else if (Application.loadedLevelName == "MedMilitary")
            HealthUsingTime = 3;

        else if (Application.loadedLevelName == "HardMilitary")
            HealthUsingTime = 2;
    }

    public void Main()
    {
    }
}
