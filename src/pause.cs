using UnityEngine;

/// <summary>
/// Pause menu. It hides the in-game UI, plays the panel animation and then freezes time.
/// </summary>
public class pause : MonoBehaviour
{
    public GameObject Panel;
    public static bool GameIsPaused;
    public GUITexture ScopeTarget;
    public GameObject PauseButton;
    public AudioClip[] PausePanelSound;

    public GameObject MyTaxtures;
    public GameObject CanvasTexturesAndTexts;
    public GameObject AircameraTex;
    public GameObject JumpingCrouchingTex;
    public GameObject Fingers;

    public void Awake()
    {
        // GameIsPaused and timeScale are static and global, so each scene with a pause button
        // resets them here. Otherwise a pause left over from an earlier scene would carry over.
        if (PauseButton) //=-)IMPORTANT It must be in each script coining with pause panel
        {
            PauseButton.SetActive(true); //Enable the PauseButton
            GameIsPaused = false; //Make sure that the Pau tab has been closed
            Time.timeScale = 1f; //Resume the game really 
        }
    }

    public void Pause()
    {
        if (PauseButton && !GameIsPaused) //=-)IMPORTANT 
        {
            GameIsPaused = true; //Show the Pau tab
            CancelInvoke("HidePanel"); // A resume less than 0.8 s ago must not hide this panel
            if (Fingers)
                Fingers.SetActive(false);
            PauseButton.SetActive(false); //Close the PauseButton
            Panel.SetActive(true);//Show the Pause panel
            Panel.animation.Play("PauseMenu");//Play the animation of Pause panel
            audio.PlayOneShot(PausePanelSound[0]);
            ControlMe.canControl = false;
            CanvasTexturesAndTexts.SetActive(false);
            MyTaxtures.SetActive(false);
            JumpingCrouchingTex.SetActive(false);
            AircameraTex.SetActive(false);
            // Time is frozen 0.6 s later so the panel animation and its sound can play. Invoke
            // runs on scaled time, so it could never fire once timeScale is 0.
            Invoke("Pause_AddTime", 0.6f);
        }
    }

    public void Pause_AddTime()
    {
        Time.timeScale = 0f; //Stop the game really    
        ScopeTarget.enabled = false;
    }

    public void Resume()
    {
        // timeScale must be restored before the Invoke below, because Invoke does not advance
        // while timeScale is 0. The freeze still pending from a recent Pause is called off.
        CancelInvoke("Pause_AddTime");
        Time.timeScale = 1f; //Resume the game really
        PauseButton.SetActive(true); //Enable the PauseButton
        GameIsPaused = false; //Hide varerible of the tap of paus
        ControlMe.canControl = true;
        if (Fingers && PlayerPrefs.GetInt("FingerPlayed") == 0)
            Fingers.SetActive(true);
        Panel.animation.Play("Resume");//Play the animation of the tab
        audio.PlayOneShot(PausePanelSound[1]);

        CanvasTexturesAndTexts.SetActive(true);
        MyTaxtures.SetActive(true);
        AircameraTex.SetActive(true);
        JumpingCrouchingTex.SetActive(true);
        // GameIsPaused was cleared a few lines above; the panel is hidden once the Resume
        // animation has played.
        if (PauseButton && !GameIsPaused) //=-)IMPORTANT 
        {
            PauseButton.SetActive(true); //Enable the PauseButton
            Invoke("HidePanel", 0.8f);
            GameIsPaused = false; //Hide varerible of the tap of paus
        }
        // The scope overlay comes back only when the scope has been bought.
        if (PlayerPrefs.GetInt("ScopeBuyingDone") == 1)
            ScopeTarget.enabled = true;
    }

    public void HidePanel()
    {
        ControlMe.canControl = true;
        Panel.SetActive(false);
    }

    public void Main()
    {
    }
}
