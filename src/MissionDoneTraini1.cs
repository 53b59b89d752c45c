/*
 * Runs the end check for each mission scene on every physics step. The loaded scene's name picks a
 * branch that shows the mission number and kill counter. That branch completes the mission when
 * the shared kill count reaches TanksShouldDistroy with the player alive, when the end texture is
 * touched, or when a key is held. Awake runs first: it re-enables the static control flag, shows
 * the play textures and zeroes the kill count that tank scripts raise through MissionDone.
 * Completion switches cameras, hides the play UI, shows CompletePanel and schedules a scene load
 * by method name. A mission's first completion also saves coins and a done flag in PlayerPrefs,
 * and some missions write unlock keys or lead to the upgrade scene.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The Inspector fields (target, reward, done-flag keys and UI objects) are set per scene. The
/// branch that FixedUpdate takes is picked by the loaded scene's name. The branches cover Training
/// plus 45 St scenes, which are five stages of nine missions each.
/// </summary>
public class MissionDoneTraini1 : MonoBehaviour
{
    /// <summary>
    /// Set by the branch that matches the loaded scene and used only to fill MissionNumUiText. For
    /// St scenes it equals (stage - 1) * 9 + mission, so St3-M4 gives 2 * 9 + 4 = 22. The Training
    /// branch uses 0.
    /// </summary>
    int MissionNumber;

    /// <summary>
    /// PlayerPrefs key for the coin total, written after each first completion. It stores the whole
    /// Coins.CoinsCount, not just this mission's reward, so the saved value always matches the
    /// static total at the moment of writing.
    /// </summary>
    public string CoinsMemory;
    /// <summary>
    /// Kill target: the mission completes once DestroiedTanks reaches it. A value of 0 completes
    /// the mission as soon as the first physics step runs with the player alive.
    /// </summary>
    public int TanksShouldDistroy;
    /// <summary>
    /// Stands for MissionDone.DestroiedTanks, which the tank health scripts raise without a
    /// reference to this component. Awake zeroes it per mission.
    /// </summary>
    public static int DestroiedTanks { get { return MissionDone.DestroiedTanks; } set { MissionDone.DestroiedTanks = value; } }
    /// <summary>
    /// Awake sets it false, and each reward block sets it true and clears it again within the same
    /// step, so it reads false between physics steps.
    /// </summary>
    public bool MissionIsDone;
    /// <summary>
    /// Added to Coins.CoinsCount only on a mission's first completion. MissionCoinsText shows it on
    /// every St completion, including replays that add nothing. The Training branch neither shows
    /// nor adds it.
    /// </summary>
    public int MissionCoinsValue;
    /// <summary>
    /// PlayerPrefs keys of the per-mission done flags, indexed by MissionNumber - 1: St1-M1 reads
    /// index 0 and St5-M9 reads index 44. Each branch reads only its own index, so in a given scene
    /// the array needs at least index + 1 entries. A shorter array throws IndexOutOfRangeException
    /// after the panel is shown and the scene load is already scheduled.
    /// </summary>
    public string[] MissionDoneMemory;
    /// <summary>
    /// Awake shows CanvasTexturesAndTexts and MyTaxtures, and completion hides them. CompletePanel
    /// appears on completion. NewUpgrading is hidden by Awake and shown only by first completions
    /// that lead to the upgrade scene. CrouchingImage and JumpingImage follow the purchase keys
    /// read in Crouching_Jumping_Controlling.
    /// </summary>
    public GameObject CompletePanel, NewUpgrading, CanvasTexturesAndTexts, MyTaxtures, CrouchingImage, JumpingImage;

    /// <summary>
    /// Detached on completion by setting parent to null. Setting the parent property keeps the
    /// camera's world position and rotation, but it no longer moves with the object it was attached
    /// to.
    /// </summary>
    public Transform AirCamera;

    /// <summary>
    /// Enabled on completion. Nothing in this class disables it, so its state during play is
    /// whatever the scene gives it.
    /// </summary>
    public Camera MainCamera;

    /// <summary>
    /// MissionNumUiText and TanksNumUiText are rewritten on every physics step. MissionCoinsText is
    /// written only when a St mission completes.
    /// </summary>
    public Text MissionNumUiText, TanksNumUiText, MissionCoinsText;

    /// <summary>
    /// Stands for MissionDone.MissionComplete, so other scripts can see that completion fired
    /// without a reference to this instance.
    /// </summary>
    public static bool MissionComplete { get { return MissionDone.MissionComplete; } set { MissionDone.MissionComplete = value; } }

    /// <summary>
    /// Awake replaces IntAds with a lookup by name, so any Inspector value is overwritten;
    /// GameObject.Find returns null when no active object has that name. Awake shows
    /// JumpingCrouchingTex and AirCamerasTex, and every completion hides them.
    /// </summary>
    public GameObject IntAds, JumpingCrouchingTex, AirCamerasTex;

    /// <summary>
    /// Acts as the end-mission button for touch input. HitTest is given the touch position in
    /// screen pixels and tests it against the texture's on-screen rectangle.
    /// </summary>
    public GUITexture EndMissionTexture;

    /// <summary>
    /// Latched true by a touch that begins on EndMissionTexture and never cleared in this class.
    /// Once set, it keeps the completion condition true on every later physics step of this scene.
    /// </summary>
    bool EndMission;

    /// <summary>
    /// Deactivated on completion, before the main camera is enabled.
    /// </summary>
    public GameObject CameraScreen;


    /// <summary>
    /// Runs once when the component is created, before its first FixedUpdate, so the flags and
    /// count it sets are in place for the first completion check. It undoes static state that a
    /// previous mission's completion can leave behind, because static fields survive scene loads.
    /// </summary>
    public void Awake()
    {
        IntAds = GameObject.Find("IntAds");

        // Hidden at start so that the upgrade notice appears only when a first completion turns it
        // on.
        NewUpgrading.SetActive(false);

        AirCamerasTex.SetActive(true);
        JumpingCrouchingTex.SetActive(true);
        // canControl is static, and every completion except those in the last three St5 branches
        // sets it false. Without this line, the player would stay frozen after a completed mission
        // loads the next scene.
        ControlMe.canControl = true;
        // Sets the jump and crouch images from the saved purchase keys before the canvas that
        // holds the play textures is shown.
        Crouching_Jumping_Controlling();
        CanvasTexturesAndTexts.SetActive(true);
        MyTaxtures.SetActive(true);
        // Starts each scene false. Only the reward blocks in FixedUpdate change it, and they set
        // it back to false before the step ends.
        MissionIsDone = false;
        // Must be zeroed here, because static values outlive the previous scene. Otherwise a count
        // left at the old target could reach this mission's target and end it on the first physics
        // step.
        DestroiedTanks = 0;

    }


    /// <summary>
    /// Runs once per physics step, so the kill check, the key check and the UI text update at the
    /// physics rate rather than per rendered frame. Once the end condition holds, it keeps holding
    /// on later steps because kills stay counted and EndMission stays latched. The completion block
    /// therefore runs again on each step until a scheduled scene load replaces the scene.
    /// </summary>
    public void FixedUpdate()
    {

        // Scans every current touch. Only touches in their Began phase count, so a finger that
        // slides onto the texture after touching elsewhere does not end the mission.
        for (int i = 0; i < Input.touchCount; ++i)
            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
                // A hit latches EndMission, so the mission ends even though the touch leaves the
                // Began phase on the next step.
                if (EndMissionTexture.HitTest(Input.GetTouch(i).position))
                    EndMission = true;
            }


        // Shows kills over target, so 3 kills of a 5-tank target reads 3/5. The count is not
        // capped here, so an extra kill after the target can show 6/5.
        TanksNumUiText.text = "" + DestroiedTanks + "/" + TanksShouldDistroy;


        // Exactly one branch runs, picked by an exact match on the loaded scene's name. A scene
        // whose name matches no branch still gets the kill counter above, but it never completes
        // through this component.
        if (Application.loadedLevelName == "Training")
        {

            // Training shows mission 0 and uses no MissionDoneMemory entry, so it adds no coins
            // and writes no PlayerPrefs.
            MissionNumber = 0;
            MissionNumUiText.text = "  " + MissionNumber;

            // The kill and end-texture tests match the St branches, but here the manual trigger is
            // the K key. GetKey is true for as long as the key is held, not only on the step it is
            // pressed.
            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.K))
            {

                // The same camera switch opens every completion block. The camera screen object
                // goes off, AirCamera keeps its current world pose, and the main camera draws the
                // completion view.
                CameraScreen.SetActive(false);
                AirCamera.parent = null;
                MainCamera.enabled = true;

                // Written through to MissionDone.MissionComplete, so other scripts can see the
                // completion from this step on.
                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);

                // Freezes player input through the static flag. Awake in the next mission scene
                // turns it back on.
                ControlMe.canControl = false;

                // Hides the play canvas and textures first, so CompletePanel is the only
                // completion UI left visible.
                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);
                CompletePanel.SetActive(true);

                Debug.Log("3aw99");
                // Training returns to the Main scene after 4.5 seconds of scaled game time, and it
                // has no upgrade or stage-list path. Invoke finds GoMainFN by name, so renaming
                // that method would leave this call with nothing to run.
                Invoke("GoMainFN", 4.5f);
            }



        }

        else if (Application.loadedLevelName == "St1-M1")
        {

            // St1-M1 is mission 1 and reads done-flag index 0. The counter text becomes two spaces
            // followed by 1.
            MissionNumber = 1;
            MissionNumUiText.text = "  " + MissionNumber;

            // Completing by kills needs the count to reach the target and the player to be
            // alive. The end button and the held C key bypass both checks. The same three-way
            // condition is repeated in every St branch below.
            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);
                AirCamera.parent = null;
                MainCamera.enabled = true;


                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);


                ControlMe.canControl = false;

                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);


                CompletePanel.SetActive(true);

                Debug.Log("3aw11111111");


                // Shown on every completion of this mission, including replays whose reward block
                // is skipped.
                MissionCoinsText.text = "" + MissionCoinsValue;

                // The stage-list load is scheduled before the reward check. A replay, where the
                // done flag is already 1, therefore still leaves the scene after 4.5 seconds.
                Invoke("AllStagesFN", 4.5f);




                // PlayerPrefs.GetInt returns 0 for a key that was never written, so the first
                // completion sees 0. Writing 1 below makes this guard fail on the later steps
                // where the completion block runs again, which limits the reward to one payment
                // per saved profile.
                if (PlayerPrefs.GetInt(MissionDoneMemory[0]) == 0)
                {

                    // The flag is set and then tested at once, so the inner block always runs when
                    // the guard above passes.
                    MissionIsDone = true;
                    if (MissionIsDone)
                    {
                        // Adds the reward to the static running total. For example, 200 coins held
                        // plus a reward of 50 gives 250, which the next line stores under
                        // CoinsMemory.
                        Coins.CoinsCount += MissionCoinsValue;


                        // Saves the whole total, not the reward, so a later load of CoinsMemory
                        // restores exactly Coins.CoinsCount as it stands after this addition.
                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        // The coins and the done flag are written in the same step. On the next
                        // step, the guard above reads 1 and skips this block.
                        PlayerPrefs.SetInt(MissionDoneMemory[0], 1);
                        Debug.Log("Mission one is done");
                        // Cleared in the same step it was set, so outside this block the field
                        // reads false.
                        MissionIsDone = false;

                        ControlMe.canControl = false;
                        CompletePanel.SetActive(true);

                        Debug.Log("3aw222222222");
                        // The upgrade notice appears only on this first completion. Replays skip
                        // this block and never show it.
                        NewUpgrading.SetActive(true);
                        // UpgradeSceneFN at 3.5 seconds fires before the AllStagesFN call above at
                        // 4.5 seconds, so a first completion goes to the upgrade scene. Loading
                        // that scene destroys this component, and its pending Invoke calls never
                        // run.
                        Invoke("UpgradeSceneFN", 3.5f);
                    }

                }


            }



        }


        else if (Application.loadedLevelName == "St1-M2")
        {

            // Mission 2 reads index 1. It has no upgrade step, so first completions and replays
            // both end in All_stages.
            MissionNumber = 2;
            MissionNumUiText.text = "  " + MissionNumber;

            // Same condition as St1-M1. A dead player can still finish through the end texture or
            // the C key, because those two tests ignore MeIsDead.
            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);
                AirCamera.parent = null;
                MainCamera.enabled = true;


                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);
                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);
                CompletePanel.SetActive(true);


                // The coin text is written after the panel is activated, in the same step, so the
                // panel never shows a stale value on screen.
                MissionCoinsText.text = "" + MissionCoinsValue;

                // This branch disables control after showing the panel rather than before it. Both
                // happen in the same step, so the order has no visible effect.
                ControlMe.canControl = false;

                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);


                // Schedules the stage-list load 4.5 seconds from this step. Later steps schedule
                // it again, and the first call to fire loads the scene.
                Invoke("AllStagesFN", 4.5f);



                // Reads index 1. On a replay the flag is 1, so only the panel, the coin text and
                // the scheduled load happen.
                if (PlayerPrefs.GetInt(MissionDoneMemory[1]) == 0)
                {

                    MissionIsDone = true;
                    if (MissionIsDone)
                    {
                        // On a first completion with 120 coins held and a reward of 30, the total
                        // becomes 150 and is saved under CoinsMemory.
                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        PlayerPrefs.SetInt(MissionDoneMemory[1], 1);
                        Debug.Log("Mission Two is done");
                        MissionIsDone = false;
                        ControlMe.canControl = false;

                        CompletePanel.SetActive(true);
                        // Schedules another AllStagesFN call in the same step. Every pending call
                        // targets the same scene, so the destination stays All_stages.
                        Invoke("AllStagesFN", 4.5f);

                    }
                }
            }
        }


        else if (Application.loadedLevelName == "St1-M3")
        {

            // Mission 3 reads index 2. Like St1-M1, its first completion leads to the upgrade
            // scene.
            MissionNumber = 3;
            MissionNumUiText.text = "  " + MissionNumber;

            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);
                AirCamera.parent = null;
                MainCamera.enabled = true;


                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);
                CompletePanel.SetActive(true);


                // Written whether or not the reward is paid, so a replay shows the reward it no
                // longer adds.
                MissionCoinsText.text = "" + MissionCoinsValue;

                ControlMe.canControl = false;

                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);

                // This 4.5-second stage-list load decides the destination only on replays. On a
                // first completion, the 3.5-second upgrade load below fires first.
                Invoke("AllStagesFN", 4.5f);

                // Index 2 is checked after the load is scheduled, so a missing entry in
                // MissionDoneMemory stops only the reward and leaves the scene exit in place.
                if (PlayerPrefs.GetInt(MissionDoneMemory[2]) == 0)
                {

                    MissionIsDone = true;
                    if (MissionIsDone)
                    {
                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        PlayerPrefs.SetInt(MissionDoneMemory[2], 1);
                        Debug.Log("Mission Three is done");
                        MissionIsDone = false;

                        ControlMe.canControl = false;
                        CompletePanel.SetActive(true);
                        // Shows the upgrade notice for the 3.5 seconds before the upgrade scene
                        // loads.
                        NewUpgrading.SetActive(true);
                        // Fires one second before the stage-list load scheduled above, so the
                        // upgrade scene wins on this first completion.
                        Invoke("UpgradeSceneFN", 3.5f);

                    }
                }
            }

        }


        else if (Application.loadedLevelName == "St1-M4")
        {

            // (1 - 1) * 9 + 4 = 4, so St1-M4 shows 4 and reads index 3.
            MissionNumber = 4;
            MissionNumUiText.text = "  " + MissionNumber;

            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);
                AirCamera.parent = null;
                MainCamera.enabled = true;


                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);
                CompletePanel.SetActive(true);


                // The coin text shows MissionCoinsValue as set for this scene, with no prefix or
                // formatting.
                MissionCoinsText.text = "" + MissionCoinsValue;


                ControlMe.canControl = false;

                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);



                // The only exit for this mission, both on first completion and on replay.
                Invoke("AllStagesFN", 4.5f);


                // Index 3 guards the one-time reward.
                if (PlayerPrefs.GetInt(MissionDoneMemory[3]) == 0)
                {

                    MissionIsDone = true;
                    if (MissionIsDone)
                    {
                        // Adds the reward to the static total that the next line saves.
                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        PlayerPrefs.SetInt(MissionDoneMemory[3], 1);
                        Debug.Log("Mission Four is done");
                        MissionIsDone = false;
                        ControlMe.canControl = false;

                        CompletePanel.SetActive(true);

                        // A second AllStagesFN call in the same step. The outer call above is
                        // already pending, so the destination is the same.
                        Invoke("AllStagesFN", 4.5f);

                    }

                }


            }


        }


        else if (Application.loadedLevelName == "St1-M5")
        {

            // St1-M5 shows 5 and reads index 4.
            MissionNumber = 5;
            MissionNumUiText.text = "  " + MissionNumber;

            // If TanksShouldDistroy is larger than the number of tanks the scene can destroy, only
            // the end texture or the C key can finish this mission.
            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);
                AirCamera.parent = null;

                MainCamera.enabled = true;


                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);
                CompletePanel.SetActive(true);


                // Written before control is frozen, all within one step.
                MissionCoinsText.text = "" + MissionCoinsValue;


                ControlMe.canControl = false;

                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);

                // Scheduled before the reward check, so the scene exits even when the reward is
                // skipped.
                Invoke("AllStagesFN", 4.5f);


                // Index 4. A done flag written as 1 by an earlier run blocks the coins for good,
                // because this class never resets it.
                if (PlayerPrefs.GetInt(MissionDoneMemory[4]) == 0)
                {

                    MissionIsDone = true;
                    if (MissionIsDone)
                    {
                        // Static total plus reward; a reward of 0 would leave the total unchanged
                        // but still mark the mission done.
                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        PlayerPrefs.SetInt(MissionDoneMemory[4], 1);
                        Debug.Log("Mission Five is done");
                        MissionIsDone = false;

                        ControlMe.canControl = false;


                        CompletePanel.SetActive(true);
                        // Stage-list exit again, with no upgrade step in this branch.
                        Invoke("AllStagesFN", 4.5f);


                    }

                }

            }

        }


        else if (Application.loadedLevelName == "St1-M6")
        {

            // St1-M6 shows 6 and reads index 5.
            MissionNumber = 6;
            MissionNumUiText.text = "  " + MissionNumber;

            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);
                AirCamera.parent = null;


                MainCamera.enabled = true;


                // Once set, MissionDone.MissionComplete stays true through the following steps of
                // this scene, because nothing here clears it.
                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);
                CompletePanel.SetActive(true);


                // The coin text and the control freeze are written together, just before the play
                // canvas is hidden.
                MissionCoinsText.text = "" + MissionCoinsValue;
                ControlMe.canControl = false;

                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);

                // The 4.5-second delay counts from the first completing step. Re-scheduled calls
                // on later steps fire after it and find the scene already replaced.
                Invoke("AllStagesFN", 4.5f);

                // Index 5 guards the reward.
                if (PlayerPrefs.GetInt(MissionDoneMemory[5]) == 0)
                {

                    MissionIsDone = true;
                    if (MissionIsDone)
                    {
                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        // Marks mission 6 done, so later completions of this scene skip the coin
                        // addition.
                        PlayerPrefs.SetInt(MissionDoneMemory[5], 1);
                        Debug.Log("Mission Six is done");
                        MissionIsDone = false;

                        ControlMe.canControl = false;
                        CompletePanel.SetActive(true);
                        // A further AllStagesFN call, scheduled only on the first completion.
                        Invoke("AllStagesFN", 4.5f);
                    }

                }


            }



        }


        else if (Application.loadedLevelName == "St1-M7")
        {

            // St1-M7 shows 7 and reads index 6.
            MissionNumber = 7;
            MissionNumUiText.text = "  " + MissionNumber;

            // The first operand needs both the kill target and a living player. The end texture
            // and the held C key each complete the mission on their own.
            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);
                AirCamera.parent = null;

                MainCamera.enabled = true;


                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);
                CompletePanel.SetActive(true);


                // Shows the reward value even when the reward block below is skipped.
                MissionCoinsText.text = "" + MissionCoinsValue;


                ControlMe.canControl = false;

                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);

                // Leads to the stage list, because this branch has no upgrade step.
                Invoke("AllStagesFN", 4.5f);


                // Index 6 guards the reward.
                if (PlayerPrefs.GetInt(MissionDoneMemory[6]) == 0)
                {

                    MissionIsDone = true;
                    if (MissionIsDone)
                    {
                        // For example, 0 coins held plus a reward of 75 stores 75 under
                        // CoinsMemory.
                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        PlayerPrefs.SetInt(MissionDoneMemory[6], 1);
                        Debug.Log("Mission 7 - st1 is done");
                        MissionIsDone = false;
                        ControlMe.canControl = false;

                        CompletePanel.SetActive(true);
                        // Same destination as the call scheduled above.
                        Invoke("AllStagesFN", 4.5f);

                    }
                }
            }

        }


        else if (Application.loadedLevelName == "St1-M8")
        {

            // St1-M8 shows 8 and reads index 7.
            MissionNumber = 8;
            MissionNumUiText.text = "  " + MissionNumber;

            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);
                AirCamera.parent = null;


                MainCamera.enabled = true;


                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);
                CompletePanel.SetActive(true);


                // Written as a plain concatenation with an empty string, so a reward of 40 shows
                // 40.
                MissionCoinsText.text = "" + MissionCoinsValue;

                ControlMe.canControl = false;

                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);

                // Scheduled before the done-flag read.
                Invoke("AllStagesFN", 4.5f);

                // Index 7 guards the reward.
                if (PlayerPrefs.GetInt(MissionDoneMemory[7]) == 0)
                {


                    MissionIsDone = true;
                    if (MissionIsDone)
                    {

                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        // Marks mission 8 done after the coins are saved, within the same step.
                        PlayerPrefs.SetInt(MissionDoneMemory[7], 1);
                        Debug.Log("Mission 8 - st1 is done");
                        MissionIsDone = false;

                        ControlMe.canControl = false;

                        CompletePanel.SetActive(true);
                        // A second AllStagesFN call with the same target.
                        Invoke("AllStagesFN", 4.5f);

                    }

                }

            }



        }


        else if (Application.loadedLevelName == "St1-M9")
        {

            // The last mission of stage 1 shows 9 and reads index 8.
            MissionNumber = 9;
            MissionNumUiText.text = "  " + MissionNumber;



            // The held C key completes this mission with no kills, just like the end texture.
            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);
                AirCamera.parent = null;

                MainCamera.enabled = true;


                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);
                CompletePanel.SetActive(true);


                MissionCoinsText.text = "" + MissionCoinsValue;




                ControlMe.canControl = false;


                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);



                Invoke("AllStagesFN", 4.5f);


                // Index 8 guards both the reward and the stage-one flag below, so a replay writes
                // neither.
                if (PlayerPrefs.GetInt(MissionDoneMemory[8]) == 0)
                {

                    MissionIsDone = true;
                    if (MissionIsDone)
                    {
                        // Adds this mission's reward before the stage flag is written.
                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        PlayerPrefs.SetInt(MissionDoneMemory[8], 1);
                        Debug.Log("Mission 9 - st1 is done");
                        MissionIsDone = false;

                        ControlMe.canControl = false;
                        CompletePanel.SetActive(true);


                        // Written only on the first completion, together with the done flag.
                        // Replays leave it as it is.
                        PlayerPrefs.SetInt("StageOneIsDone", 1);

                        // The upgrade notice for the end of stage 1.
                        NewUpgrading.SetActive(true);
                        // Beats the 4.5-second stage-list load, so finishing stage 1 for the first
                        // time goes to the upgrade scene.
                        Invoke("UpgradeSceneFN", 3.5f);
                    }
                }


            }
        }


        else if (Application.loadedLevelName == "St2-M1")
        {

            // Stage 2 continues the count: (2 - 1) * 9 + 1 = 10, so St2-M1 shows 10 and reads
            // index 9.
            MissionNumber = 10;
            MissionNumUiText.text = "  " + MissionNumber;

            // Uses the same kill target field, which is set per scene, so every mission can have
            // its own target.
            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);
                AirCamera.parent = null;


                MainCamera.enabled = true;

                MissionComplete = true;


                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);
                CompletePanel.SetActive(true);


                MissionCoinsText.text = "" + MissionCoinsValue;

                ControlMe.canControl = false;

                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);

                // Leads to the stage list, because this branch has no upgrade step.
                Invoke("AllStagesFN", 4.5f);

                // Index 9 guards the reward.
                if (PlayerPrefs.GetInt(MissionDoneMemory[9]) == 0)
                {

                    MissionIsDone = true;
                    if (MissionIsDone)
                    {

                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        // Marks mission 10 done.
                        PlayerPrefs.SetInt(MissionDoneMemory[9], 1);
                        Debug.Log("Mission 1 - st2 is done");
                        MissionIsDone = false;
                        ControlMe.canControl = false;

                        CompletePanel.SetActive(true);
                        // Same destination as the first scheduled load.
                        Invoke("AllStagesFN", 4.5f);

                    }

                }

            }



        }


        else if (Application.loadedLevelName == "St2-M2")
        {

            // St2-M2 shows 11 and reads index 10.
            MissionNumber = 11;
            MissionNumUiText.text = "  " + MissionNumber;

            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);
                AirCamera.parent = null;
                MainCamera.enabled = true;

                MissionComplete = true;


                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);
                CompletePanel.SetActive(true);


                MissionCoinsText.text = "" + MissionCoinsValue;


                ControlMe.canControl = false;


                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);

                // Scheduled before the reward check, as in every St branch.
                Invoke("AllStagesFN", 4.5f);



                // Index 10 guards the reward.
                if (PlayerPrefs.GetInt(MissionDoneMemory[10]) == 0)
                {

                    MissionIsDone = true;
                    if (MissionIsDone)
                    {

                        // Adds this scene's reward to the static total.
                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        PlayerPrefs.SetInt(MissionDoneMemory[10], 1);
                        Debug.Log("Mission 2 - st2 is done");
                        MissionIsDone = false;

                        ControlMe.canControl = false;

                        CompletePanel.SetActive(true);
                        Invoke("AllStagesFN", 4.5f);

                    }
                }

            }

        }


        else if (Application.loadedLevelName == "St2-M3")
        {

            // St2-M3 shows 12 and reads index 11.
            MissionNumber = 12;
            MissionNumUiText.text = "  " + MissionNumber;



            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);
                AirCamera.parent = null;

                MainCamera.enabled = true;


                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);


                CompletePanel.SetActive(true);


                MissionCoinsText.text = "" + MissionCoinsValue;


                ControlMe.canControl = false;


                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);

                Invoke("AllStagesFN", 4.5f);

                // Index 11 guards the reward.
                if (PlayerPrefs.GetInt(MissionDoneMemory[11]) == 0)
                {


                    MissionIsDone = true;
                    if (MissionIsDone)
                    {
                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        PlayerPrefs.SetInt(MissionDoneMemory[11], 1);
                        Debug.Log("Mission 3 - st2 is done");
                        MissionIsDone = false;
                        ControlMe.canControl = false;

                        CompletePanel.SetActive(true);
                        Invoke("AllStagesFN", 4.5f);


                    }


                }



            }


        }


        else if (Application.loadedLevelName == "St2-M4")
        {

            // St2-M4 shows 13 and reads index 12. Its first completion also writes the crouch
            // unlock key and goes to the upgrade scene.
            MissionNumber = 13;
            MissionNumUiText.text = "  " + MissionNumber;



            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);
                AirCamera.parent = null;

                MainCamera.enabled = true;


                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);
                CompletePanel.SetActive(true);


                MissionCoinsText.text = "" + MissionCoinsValue;

                ControlMe.canControl = false;

                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);

                Invoke("AllStagesFN", 4.5f);

                // Index 12 guards the reward and the crouch unlock, so both happen once.
                if (PlayerPrefs.GetInt(MissionDoneMemory[12]) == 0)
                {

                    MissionIsDone = true;
                    if (MissionIsDone)
                    {
                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        // The done flag is saved before the unlock key in the same step.
                        PlayerPrefs.SetInt(MissionDoneMemory[12], 1);

                        // Written only on mission 13's first completion.
                        // Crouching_Jumping_Controlling reads a different key, CrouchBuyingDone,
                        // so this key alone does not turn on CrouchingImage.
                        PlayerPrefs.SetInt("CrouchBuyingAvailable", 1);

                        Debug.Log("Mission 4 - st 2 is done");
                        MissionIsDone = false;
                        ControlMe.canControl = false;

                        CompletePanel.SetActive(true);


                        // Shows the upgrade notice while the 3.5-second load below is pending.
                        NewUpgrading.SetActive(true);
                        // Fires before the 4.5-second stage-list load scheduled above.
                        Invoke("UpgradeSceneFN", 3.5f);

                    }
                }

            }

        }


        else if (Application.loadedLevelName == "St2-M5")
        {

            // St2-M5 shows 14 and reads index 13.
            MissionNumber = 14;
            MissionNumUiText.text = "  " + MissionNumber;

            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);
                AirCamera.parent = null;

                MainCamera.enabled = true;


                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);
                CompletePanel.SetActive(true);


                // Shows the reward on every completion of this scene.
                MissionCoinsText.text = "" + MissionCoinsValue;

                ControlMe.canControl = false;

                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);

                Invoke("AllStagesFN", 4.5f);

                // Index 13 guards the reward.
                if (PlayerPrefs.GetInt(MissionDoneMemory[13]) == 0)
                {

                    MissionIsDone = true;
                    if (MissionIsDone)
                    {
                        Coins.CoinsCount += MissionCoinsValue;


                        // Saves the updated total before the done flag.
                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        PlayerPrefs.SetInt(MissionDoneMemory[13], 1);
                        Debug.Log("Mission 5 - st 2 is done");
                        MissionIsDone = false;
                        ControlMe.canControl = false;

                        CompletePanel.SetActive(true);
                        Invoke("AllStagesFN", 4.5f);

                    }
                }

            }



        }


        else if (Application.loadedLevelName == "St2-M6")
        {

            // St2-M6 shows 15 and reads index 14.
            MissionNumber = 15;
            MissionNumUiText.text = "  " + MissionNumber;

            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);
                AirCamera.parent = null;

                MainCamera.enabled = true;


                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);
                CompletePanel.SetActive(true);


                MissionCoinsText.text = "" + MissionCoinsValue;

                ControlMe.canControl = false;

                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);

                Invoke("AllStagesFN", 4.5f);

                // Index 14 guards the reward.
                if (PlayerPrefs.GetInt(MissionDoneMemory[14]) == 0)
                {

                    MissionIsDone = true;
                    if (MissionIsDone)
                    {
                        // One-time reward for mission 15.
                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        PlayerPrefs.SetInt(MissionDoneMemory[14], 1);
                        Debug.Log("Mission 6 - st 2 is done");
                        MissionIsDone = false;

                        ControlMe.canControl = false;

                        CompletePanel.SetActive(true);

                        Invoke("AllStagesFN", 4.5f);


                    }
                }

            }
        }


        else if (Application.loadedLevelName == "St2-M7")
        {

            // St2-M7 shows 16 and reads index 15.
            MissionNumber = 16;
            MissionNumUiText.text = "  " + MissionNumber;

            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);
                AirCamera.parent = null;

                MainCamera.enabled = true;


                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);
                CompletePanel.SetActive(true);


                MissionCoinsText.text = "" + MissionCoinsValue;


                ControlMe.canControl = false;

                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);

                Invoke("AllStagesFN", 4.5f);

                // Index 15 guards the reward.
                if (PlayerPrefs.GetInt(MissionDoneMemory[15]) == 0)
                {

                    MissionIsDone = true;
                    if (MissionIsDone)
                    {
                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        PlayerPrefs.SetInt(MissionDoneMemory[15], 1);
                        Debug.Log("Mission 7 - st 2 is done");
                        MissionIsDone = false;
                        ControlMe.canControl = false;

                        CompletePanel.SetActive(true);
                        Invoke("AllStagesFN", 4.5f);

                    }

                }


            }

        }


        else if (Application.loadedLevelName == "St2-M8")
        {

            // St2-M8 shows 17 and reads index 16.
            MissionNumber = 17;
            MissionNumUiText.text = "  " + MissionNumber;

            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);
                AirCamera.parent = null;

                MainCamera.enabled = true;


                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);
                CompletePanel.SetActive(true);


                MissionCoinsText.text = "" + MissionCoinsValue;


                ControlMe.canControl = false;

                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);

                Invoke("AllStagesFN", 4.5f);

                // Index 16 guards the reward.
                if (PlayerPrefs.GetInt(MissionDoneMemory[16]) == 0)
                {

                    MissionIsDone = true;
                    if (MissionIsDone)
                    {
                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        PlayerPrefs.SetInt(MissionDoneMemory[16], 1);
                        Debug.Log("Mission 8 - st 2 is done");
                        MissionIsDone = false;


                        ControlMe.canControl = false;
                        CompletePanel.SetActive(true);

                        Invoke("AllStagesFN", 4.5f);

                    }
                }



            }


        }


        else if (Application.loadedLevelName == "St2-M9")
        {

            // The last mission of stage 2 shows 18 and reads index 17.
            MissionNumber = 18;
            MissionNumUiText.text = "  " + MissionNumber;



            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);
                AirCamera.parent = null;

                MainCamera.enabled = true;


                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);

                CompletePanel.SetActive(true);


                MissionCoinsText.text = "" + MissionCoinsValue;


                ControlMe.canControl = false;


                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);



                Invoke("AllStagesFN", 4.5f);

                // Index 17 guards the reward, the stage-two flag and the upgrade path, so a replay
                // only reaches the stage list.
                if (PlayerPrefs.GetInt(MissionDoneMemory[17]) == 0)
                {
                    MissionIsDone = true;
                    if (MissionIsDone)
                    {
                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        PlayerPrefs.SetInt(MissionDoneMemory[17], 1);
                        Debug.Log("Mission 9 - st 2 is done");
                        MissionIsDone = false;

                        ControlMe.canControl = false;



                        CompletePanel.SetActive(true);


                        NewUpgrading.SetActive(true);

                        // Beats the 4.5-second stage-list load scheduled above.
                        Invoke("UpgradeSceneFN", 3.5f);



                        // Written after the upgrade load is scheduled. Invoke only schedules a
                        // call, so this write still happens in the same step, before any scene
                        // change.
                        PlayerPrefs.SetInt("StageTwoIsDone", 1);


                    }

                }


            }





        }


        else if (Application.loadedLevelName == "St3-M1")
        {

            // Stage 3 starts at (3 - 1) * 9 + 1 = 19, so St3-M1 shows 19 and reads index 18.
            MissionNumber = 19;
            MissionNumUiText.text = "  " + MissionNumber;

            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);
                AirCamera.parent = null;

                MainCamera.enabled = true;


                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);
                CompletePanel.SetActive(true);


                MissionCoinsText.text = "" + MissionCoinsValue;

                ControlMe.canControl = false;

                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);

                Invoke("AllStagesFN", 4.5f);

                // Index 18 guards the reward.
                if (PlayerPrefs.GetInt(MissionDoneMemory[18]) == 0)
                {


                    MissionIsDone = true;
                    if (MissionIsDone)
                    {
                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        PlayerPrefs.SetInt(MissionDoneMemory[18], 1);
                        Debug.Log("Mission 1 - st 3 is done");
                        MissionIsDone = false;

                        ControlMe.canControl = false;

                        CompletePanel.SetActive(true);
                        Invoke("AllStagesFN", 4.5f);

                    }
                }

            }


        }


        else if (Application.loadedLevelName == "St3-M2")
        {

            // St3-M2 shows 20 and reads index 19. Its first completion writes the jump unlock key
            // and goes to the upgrade scene.
            MissionNumber = 20;
            MissionNumUiText.text = "  " + MissionNumber;

            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);
                AirCamera.parent = null;

                MainCamera.enabled = true;


                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);
                CompletePanel.SetActive(true);


                MissionCoinsText.text = "" + MissionCoinsValue;

                ControlMe.canControl = false;

                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);

                Invoke("AllStagesFN", 4.5f);

                if (PlayerPrefs.GetInt(MissionDoneMemory[19]) == 0)
                {

                    MissionIsDone = true;
                    if (MissionIsDone)
                    {
                        // Written before the coins, and only on the first completion. It is a
                        // different key from JumpingBuyingDone, which
                        // Crouching_Jumping_Controlling reads to enable jumping.
                        PlayerPrefs.SetInt("JummpingBuyingAvailable", 1);

                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        PlayerPrefs.SetInt(MissionDoneMemory[19], 1);
                        Debug.Log("Mission 2 - st 3 is done");
                        MissionIsDone = false;

                        ControlMe.canControl = false;
                        CompletePanel.SetActive(true);
                        NewUpgrading.SetActive(true);


                        // The upgrade load at 3.5 seconds fires before the stage-list load at 4.5
                        // seconds.
                        Invoke("UpgradeSceneFN", 3.5f);

                    }
                }

            }


        }


        else if (Application.loadedLevelName == "St3-M3")
        {

            // St3-M3 shows 21 and reads index 20.
            MissionNumber = 21;
            MissionNumUiText.text = "  " + MissionNumber;

            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);
                AirCamera.parent = null;

                MainCamera.enabled = true;


                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);
                CompletePanel.SetActive(true);


                MissionCoinsText.text = "" + MissionCoinsValue;

                ControlMe.canControl = false;

                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);

                Invoke("AllStagesFN", 4.5f);

                // Index 20 guards the reward.
                if (PlayerPrefs.GetInt(MissionDoneMemory[20]) == 0)
                {

                    MissionIsDone = true;
                    if (MissionIsDone)
                    {
                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        PlayerPrefs.SetInt(MissionDoneMemory[20], 1);
                        Debug.Log("Mission 3 - st 3 is done");
                        MissionIsDone = false;

                        ControlMe.canControl = false;
                        CompletePanel.SetActive(true);
                        Invoke("AllStagesFN", 4.5f);

                    }
                }

            }


        }


        else if (Application.loadedLevelName == "St3-M4")
        {

            // St3-M4 shows 22 and reads index 21.
            MissionNumber = 22;
            MissionNumUiText.text = "  " + MissionNumber;

            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);
                AirCamera.parent = null;

                MainCamera.enabled = true;


                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);

                CompletePanel.SetActive(true);

                MissionCoinsText.text = "" + MissionCoinsValue;

                ControlMe.canControl = false;

                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);

                Invoke("AllStagesFN", 4.5f);

                // Index 21 guards the reward.
                if (PlayerPrefs.GetInt(MissionDoneMemory[21]) == 0)
                {

                    MissionIsDone = true;
                    if (MissionIsDone)
                    {
                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        PlayerPrefs.SetInt(MissionDoneMemory[21], 1);
                        Debug.Log("Mission 4 - st 3 is done");
                        MissionIsDone = false;
                        ControlMe.canControl = false;

                        CompletePanel.SetActive(true);
                        Invoke("AllStagesFN", 4.5f);

                    }

                }


            }


        }


        else if (Application.loadedLevelName == "St3-M5")
        {

            // St3-M5 shows 23 and reads index 22.
            MissionNumber = 23;
            MissionNumUiText.text = "  " + MissionNumber;

            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);
                AirCamera.parent = null;

                MainCamera.enabled = true;


                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);
                CompletePanel.SetActive(true);


                MissionCoinsText.text = "" + MissionCoinsValue;

                ControlMe.canControl = false;

                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);

                Invoke("AllStagesFN", 4.5f);

                // Index 22 guards the reward.
                if (PlayerPrefs.GetInt(MissionDoneMemory[22]) == 0)
                {

                    MissionIsDone = true;
                    if (MissionIsDone)
                    {
                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        PlayerPrefs.SetInt(MissionDoneMemory[22], 1);
                        Debug.Log("Mission 5 - st 3 is done");
                        MissionIsDone = false;

                        ControlMe.canControl = false;

                        CompletePanel.SetActive(true);
                        Invoke("AllStagesFN", 4.5f);


                    }

                }


            }


        }


        else if (Application.loadedLevelName == "St3-M6")
        {

            // St3-M6 shows 24 and reads index 23.
            MissionNumber = 24;
            MissionNumUiText.text = "  " + MissionNumber;

            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);
                AirCamera.parent = null;

                MainCamera.enabled = true;


                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);
                CompletePanel.SetActive(true);


                MissionCoinsText.text = "" + MissionCoinsValue;

                ControlMe.canControl = false;

                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);

                Invoke("AllStagesFN", 4.5f);

                // Index 23 guards the reward.
                if (PlayerPrefs.GetInt(MissionDoneMemory[23]) == 0)
                {


                    MissionIsDone = true;
                    if (MissionIsDone)
                    {
                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        PlayerPrefs.SetInt(MissionDoneMemory[23], 1);
                        Debug.Log("Mission 6 - st 3 is done");
                        MissionIsDone = false;


                        ControlMe.canControl = false;
                        CompletePanel.SetActive(true);
                        Invoke("AllStagesFN", 4.5f);

                    }
                }

            }

        }


        else if (Application.loadedLevelName == "St3-M7")
        {

            // St3-M7 shows 25 and reads index 24.
            MissionNumber = 25;
            MissionNumUiText.text = "  " + MissionNumber;

            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);
                AirCamera.parent = null;

                MainCamera.enabled = true;


                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);
                CompletePanel.SetActive(true);


                MissionCoinsText.text = "" + MissionCoinsValue;

                ControlMe.canControl = false;

                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);

                Invoke("AllStagesFN", 4.5f);

                // Index 24 guards the reward.
                if (PlayerPrefs.GetInt(MissionDoneMemory[24]) == 0)
                {

                    MissionIsDone = true;
                    if (MissionIsDone)
                    {
                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        PlayerPrefs.SetInt(MissionDoneMemory[24], 1);
                        Debug.Log("Mission 7 - st 3 is done");
                        MissionIsDone = false;

                        ControlMe.canControl = false;

                        CompletePanel.SetActive(true);
                        Invoke("AllStagesFN", 4.5f);

                    }

                }


            }

        }


        else if (Application.loadedLevelName == "St3-M8")
        {

            // St3-M8 shows 26 and reads index 25.
            MissionNumber = 26;
            MissionNumUiText.text = "  " + MissionNumber;

            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);
                AirCamera.parent = null;

                MainCamera.enabled = true;


                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);
                CompletePanel.SetActive(true);


                MissionCoinsText.text = "" + MissionCoinsValue;

                ControlMe.canControl = false;

                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);

                Invoke("AllStagesFN", 4.5f);

                // Index 25 guards the reward.
                if (PlayerPrefs.GetInt(MissionDoneMemory[25]) == 0)
                {

                    MissionIsDone = true;
                    if (MissionIsDone)
                    {
                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        PlayerPrefs.SetInt(MissionDoneMemory[25], 1);
                        Debug.Log("Mission 8 - st 3 is done");
                        MissionIsDone = false;

                        ControlMe.canControl = false;

                        CompletePanel.SetActive(true);
                        Invoke("AllStagesFN", 4.5f);

                    }
                }

            }

        }


        else if (Application.loadedLevelName == "St3-M9")
        {

            // The last mission of stage 3 shows 27 and reads index 26.
            MissionNumber = 27;
            MissionNumUiText.text = "  " + MissionNumber;

            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);
                AirCamera.parent = null;

                MainCamera.enabled = true;


                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);
                CompletePanel.SetActive(true);


                MissionCoinsText.text = "" + MissionCoinsValue;

                ControlMe.canControl = false;

                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);

                Invoke("AllStagesFN", 4.5f);

                // Index 26 guards the reward and both flags below, so a replay writes none of
                // them.
                if (PlayerPrefs.GetInt(MissionDoneMemory[26]) == 0)
                {

                    MissionIsDone = true;
                    if (MissionIsDone)
                    {
                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        PlayerPrefs.SetInt(MissionDoneMemory[26], 1);
                        Debug.Log("Mission 9 - st 3 is done");
                        MissionIsDone = false;


                        ControlMe.canControl = false;
                        CompletePanel.SetActive(true);

                        // Written only on the first completion, in the same step as the coins and
                        // the done flag.
                        PlayerPrefs.SetInt("StageThreeIsDone", 1);

                        // The scope unlock is written alongside the stage-three flag and shares
                        // its one-time guard.
                        PlayerPrefs.SetInt("ScopeAvailability", 1);

                        // Unlike the ends of stages one, two and four, this stage end goes to
                        // All_stages rather than the upgrade scene.
                        Invoke("AllStagesFN", 4.5f);

                    }
                }

            }

        }


        else if (Application.loadedLevelName == "St4-M1")
        {

            // Stage 4 starts at (4 - 1) * 9 + 1 = 28, so St4-M1 shows 28 and reads index 27.
            MissionNumber = 28;
            MissionNumUiText.text = "  " + MissionNumber;

            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);
                AirCamera.parent = null;

                MainCamera.enabled = true;


                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);
                CompletePanel.SetActive(true);


                MissionCoinsText.text = "" + MissionCoinsValue;

                ControlMe.canControl = false;

                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);

                Invoke("AllStagesFN", 4.5f);

                // Index 27 guards the reward.
                if (PlayerPrefs.GetInt(MissionDoneMemory[27]) == 0)
                {

                    MissionIsDone = true;
                    if (MissionIsDone)
                    {
                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        PlayerPrefs.SetInt(MissionDoneMemory[27], 1);
                        Debug.Log("Mission 1 - st 4 is done");
                        MissionIsDone = false;
                        ControlMe.canControl = false;

                        CompletePanel.SetActive(true);
                        Invoke("AllStagesFN", 4.5f);

                    }

                }

            }

        }


        else if (Application.loadedLevelName == "St4-M2")
        {

            // St4-M2 shows 29 and reads index 28.
            MissionNumber = 29;
            MissionNumUiText.text = "  " + MissionNumber;

            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);
                AirCamera.parent = null;

                MainCamera.enabled = true;


                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);
                CompletePanel.SetActive(true);


                MissionCoinsText.text = "" + MissionCoinsValue;

                ControlMe.canControl = false;

                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);

                Invoke("AllStagesFN", 4.5f);

                if (PlayerPrefs.GetInt(MissionDoneMemory[28]) == 0)
                {


                    MissionIsDone = true;
                    if (MissionIsDone)
                    {
                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        PlayerPrefs.SetInt(MissionDoneMemory[28], 1);
                        Debug.Log("Mission 2 - st 4 is done");
                        MissionIsDone = false;

                        ControlMe.canControl = false;

                        CompletePanel.SetActive(true);
                        Invoke("AllStagesFN", 4.5f);

                    }

                }

            }

        }


        else if (Application.loadedLevelName == "St4-M3")
        {

            // St4-M3 shows 30 and reads index 29.
            MissionNumber = 30;
            MissionNumUiText.text = "  " + MissionNumber;

            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);
                AirCamera.parent = null;

                MainCamera.enabled = true;


                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);
                CompletePanel.SetActive(true);


                MissionCoinsText.text = "" + MissionCoinsValue;

                ControlMe.canControl = false;

                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);

                Invoke("AllStagesFN", 4.5f);

                if (PlayerPrefs.GetInt(MissionDoneMemory[29]) == 0)
                {

                    MissionIsDone = true;
                    if (MissionIsDone)
                    {
                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        PlayerPrefs.SetInt(MissionDoneMemory[29], 1);
                        Debug.Log("Mission 3 - st 4 is done");
                        MissionIsDone = false;


                        ControlMe.canControl = false;
                        CompletePanel.SetActive(true);
                        Invoke("AllStagesFN", 4.5f);

                    }
                }

            }

        }


        else if (Application.loadedLevelName == "St4-M4")
        {

            // St4-M4 shows 31 and reads index 30.
            MissionNumber = 31;
            MissionNumUiText.text = "  " + MissionNumber;

            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);
                AirCamera.parent = null;

                MainCamera.enabled = true;


                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);
                CompletePanel.SetActive(true);


                MissionCoinsText.text = "" + MissionCoinsValue;

                ControlMe.canControl = false;

                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);

                Invoke("AllStagesFN", 4.5f);

                if (PlayerPrefs.GetInt(MissionDoneMemory[30]) == 0)
                {

                    MissionIsDone = true;
                    if (MissionIsDone)
                    {
                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        PlayerPrefs.SetInt(MissionDoneMemory[30], 1);
                        Debug.Log("Mission 4 - st 4 is done");
                        MissionIsDone = false;

                        ControlMe.canControl = false;

                        CompletePanel.SetActive(true);
                        Invoke("AllStagesFN", 4.5f);

                    }

                }

            }

        }


        else if (Application.loadedLevelName == "St4-M5")
        {

            // St4-M5 shows 32 and reads index 31.
            MissionNumber = 32;
            MissionNumUiText.text = "  " + MissionNumber;

            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);
                AirCamera.parent = null;
                MainCamera.enabled = true;


                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);
                CompletePanel.SetActive(true);


                MissionCoinsText.text = "" + MissionCoinsValue;

                ControlMe.canControl = false;

                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);

                Invoke("AllStagesFN", 4.5f);

                if (PlayerPrefs.GetInt(MissionDoneMemory[31]) == 0)
                {

                    MissionIsDone = true;
                    if (MissionIsDone)
                    {
                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        PlayerPrefs.SetInt(MissionDoneMemory[31], 1);
                        Debug.Log("Mission 5 - st 4 is done");
                        MissionIsDone = false;
                        ControlMe.canControl = false;

                        CompletePanel.SetActive(true);
                        Invoke("AllStagesFN", 4.5f);

                    }

                }



            }

        }


        else if (Application.loadedLevelName == "St4-M6")
        {

            // St4-M6 shows 33 and reads index 32.
            MissionNumber = 33;
            MissionNumUiText.text = "  " + MissionNumber;

            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {
                CameraScreen.SetActive(false);
                AirCamera.parent = null;
                MainCamera.enabled = true;


                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);
                CompletePanel.SetActive(true);


                MissionCoinsText.text = "" + MissionCoinsValue;

                ControlMe.canControl = false;

                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);

                Invoke("AllStagesFN", 4.5f);

                if (PlayerPrefs.GetInt(MissionDoneMemory[32]) == 0)
                {

                    MissionIsDone = true;
                    if (MissionIsDone)
                    {
                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        PlayerPrefs.SetInt(MissionDoneMemory[32], 1);
                        Debug.Log("Mission 6 - st 4 is done");
                        MissionIsDone = false;

                        ControlMe.canControl = false;

                        CompletePanel.SetActive(true);
                        Invoke("AllStagesFN", 4.5f);

                    }

                }

            }

        }


        else if (Application.loadedLevelName == "St4-M7")
        {

            // St4-M7 shows 34 and reads index 33.
            MissionNumber = 34;
            MissionNumUiText.text = "  " + MissionNumber;

            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);
                AirCamera.parent = null;

                MainCamera.enabled = true;


                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);
                CompletePanel.SetActive(true);


                MissionCoinsText.text = "" + MissionCoinsValue;

                ControlMe.canControl = false;

                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);

                Invoke("AllStagesFN", 4.5f);

                if (PlayerPrefs.GetInt(MissionDoneMemory[33]) == 0)
                {

                    MissionIsDone = true;
                    if (MissionIsDone)
                    {
                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        PlayerPrefs.SetInt(MissionDoneMemory[33], 1);
                        Debug.Log("Mission 7 - st 4 is done");
                        MissionIsDone = false;

                        ControlMe.canControl = false;

                        CompletePanel.SetActive(true);
                        Invoke("AllStagesFN", 4.5f);

                    }

                }

            }

        }


        else if (Application.loadedLevelName == "St4-M8")
        {

            // St4-M8 shows 35 and reads index 34.
            MissionNumber = 35;
            MissionNumUiText.text = "  " + MissionNumber;

            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);

                AirCamera.parent = null;


                MainCamera.enabled = true;


                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);
                CompletePanel.SetActive(true);


                MissionCoinsText.text = "" + MissionCoinsValue;

                ControlMe.canControl = false;

                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);

                Invoke("AllStagesFN", 4.5f);

                if (PlayerPrefs.GetInt(MissionDoneMemory[34]) == 0)
                {

                    MissionIsDone = true;
                    if (MissionIsDone)
                    {
                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        PlayerPrefs.SetInt(MissionDoneMemory[34], 1);
                        Debug.Log("Mission 8 - st 4 is done");
                        MissionIsDone = false;


                        ControlMe.canControl = false;

                        CompletePanel.SetActive(true);
                        Invoke("AllStagesFN", 4.5f);

                    }

                }

            }

        }


        else if (Application.loadedLevelName == "St4-M9")
        {

            // The last mission of stage 4 shows 36 and reads index 35.
            MissionNumber = 36;
            MissionNumUiText.text = "  " + MissionNumber;

            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);
                AirCamera.parent = null;

                MainCamera.enabled = true;


                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);
                CompletePanel.SetActive(true);


                MissionCoinsText.text = "" + MissionCoinsValue;
                ControlMe.canControl = false;

                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);

                Invoke("AllStagesFN", 4.5f);

                // Index 35 guards the reward, the stage-four flag and the upgrade path.
                if (PlayerPrefs.GetInt(MissionDoneMemory[35]) == 0)
                {

                    MissionIsDone = true;
                    if (MissionIsDone)
                    {
                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        PlayerPrefs.SetInt(MissionDoneMemory[35], 1);
                        Debug.Log("Mission 9 - st 4 is done");
                        MissionIsDone = false;

                        ControlMe.canControl = false;
                        CompletePanel.SetActive(true);


                        // Written in the same step as the done flag, so both exist or neither
                        // does.
                        PlayerPrefs.SetInt("StageFourIsDone", 1);
                        NewUpgrading.SetActive(true);

                        // The upgrade load fires one second before the stage-list load, so
                        // finishing stage 4 for the first time goes to the upgrade scene.
                        Invoke("UpgradeSceneFN", 3.5f);

                    }

                }


            }
        }


        else if (Application.loadedLevelName == "St5-M1")
        {

            // Stage 5 starts at (5 - 1) * 9 + 1 = 37, so St5-M1 shows 37 and reads index 36.
            MissionNumber = 37;
            MissionNumUiText.text = "  " + MissionNumber;

            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);
                AirCamera.parent = null;

                MainCamera.enabled = true;


                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);
                CompletePanel.SetActive(true);


                MissionCoinsText.text = "" + MissionCoinsValue;

                ControlMe.canControl = false;

                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);

                Invoke("AllStagesFN", 4.5f);

                if (PlayerPrefs.GetInt(MissionDoneMemory[36]) == 0)
                {

                    MissionIsDone = true;
                    if (MissionIsDone)
                    {
                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        PlayerPrefs.SetInt(MissionDoneMemory[36], 1);
                        Debug.Log("Mission 1 - st 5 is done");
                        MissionIsDone = false;
                        ControlMe.canControl = false;

                        CompletePanel.SetActive(true);
                        Invoke("AllStagesFN", 4.5f);

                    }

                }


            }

        }


        else if (Application.loadedLevelName == "St5-M2")
        {

            // St5-M2 shows 38 and reads index 37.
            MissionNumber = 38;
            MissionNumUiText.text = "  " + MissionNumber;



            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);
                AirCamera.parent = null;


                MainCamera.enabled = true;


                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);
                CompletePanel.SetActive(true);


                MissionCoinsText.text = "" + MissionCoinsValue;

                ControlMe.canControl = false;

                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);

                Invoke("AllStagesFN", 4.5f);

                if (PlayerPrefs.GetInt(MissionDoneMemory[37]) == 0)
                {

                    MissionIsDone = true;
                    if (MissionIsDone)
                    {
                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        PlayerPrefs.SetInt(MissionDoneMemory[37], 1);
                        Debug.Log("Mission 2 - st 5 is done");
                        MissionIsDone = false;

                        ControlMe.canControl = false;
                        CompletePanel.SetActive(true);
                        Invoke("AllStagesFN", 4.5f);

                    }

                }

            }


        }


        else if (Application.loadedLevelName == "St5-M3")
        {

            // St5-M3 shows 39 and reads index 38.
            MissionNumber = 39;
            MissionNumUiText.text = "  " + MissionNumber;


            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);
                AirCamera.parent = null;
                MainCamera.enabled = true;


                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);
                CompletePanel.SetActive(true);


                MissionCoinsText.text = "" + MissionCoinsValue;

                ControlMe.canControl = false;

                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);

                Invoke("AllStagesFN", 4.5f);

                if (PlayerPrefs.GetInt(MissionDoneMemory[38]) == 0)
                {

                    MissionIsDone = true;
                    if (MissionIsDone)
                    {
                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        PlayerPrefs.SetInt(MissionDoneMemory[38], 1);
                        Debug.Log("Mission 3 - st 5 is done");
                        MissionIsDone = false;
                        ControlMe.canControl = false;

                        CompletePanel.SetActive(true);
                        Invoke("AllStagesFN", 4.5f);

                    }

                }

            }

        }


        else if (Application.loadedLevelName == "St5-M4")
        {

            // St5-M4 shows 40 and reads index 39.
            MissionNumber = 40;
            MissionNumUiText.text = "  " + MissionNumber;

            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);
                AirCamera.parent = null;


                MainCamera.enabled = true;


                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);
                CompletePanel.SetActive(true);


                MissionCoinsText.text = "" + MissionCoinsValue;

                ControlMe.canControl = false;

                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);

                Invoke("AllStagesFN", 4.5f);


                if (PlayerPrefs.GetInt(MissionDoneMemory[39]) == 0)
                {

                    MissionIsDone = true;
                    if (MissionIsDone)
                    {
                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        PlayerPrefs.SetInt(MissionDoneMemory[39], 1);
                        Debug.Log("Mission 4 - st 5 is done");
                        MissionIsDone = false;
                        ControlMe.canControl = false;

                        CompletePanel.SetActive(true);
                        Invoke("AllStagesFN", 4.5f);

                    }

                }

            }

        }


        else if (Application.loadedLevelName == "St5-M5")
        {

            // St5-M5 shows 41 and reads index 40.
            MissionNumber = 41;
            MissionNumUiText.text = "  " + MissionNumber;

            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);
                AirCamera.parent = null;

                MainCamera.enabled = true;


                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);
                CompletePanel.SetActive(true);


                MissionCoinsText.text = "" + MissionCoinsValue;

                ControlMe.canControl = false;

                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);

                Invoke("AllStagesFN", 4.5f);

                if (PlayerPrefs.GetInt(MissionDoneMemory[40]) == 0)
                {

                    MissionIsDone = true;
                    if (MissionIsDone)
                    {
                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        PlayerPrefs.SetInt(MissionDoneMemory[40], 1);

                        Debug.Log("Mission 5 - st 5 is done");
                        MissionIsDone = false;
                        ControlMe.canControl = false;

                        CompletePanel.SetActive(true);
                        Invoke("AllStagesFN", 4.5f);

                    }

                }

            }

        }


        else if (Application.loadedLevelName == "St5-M6")
        {

            // St5-M6 shows 42 and reads index 41.
            MissionNumber = 42;
            MissionNumUiText.text = "  " + MissionNumber;

            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);
                AirCamera.parent = null;

                MainCamera.enabled = true;


                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);
                CompletePanel.SetActive(true);


                MissionCoinsText.text = "" + MissionCoinsValue;

                ControlMe.canControl = false;

                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);

                Invoke("AllStagesFN", 4.5f);

                if (PlayerPrefs.GetInt(MissionDoneMemory[41]) == 0)
                {

                    MissionIsDone = true;
                    if (MissionIsDone)
                    {
                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        PlayerPrefs.SetInt(MissionDoneMemory[41], 1);
                        Debug.Log("Mission 6 - st 5 is done");
                        MissionIsDone = false;
                        ControlMe.canControl = false;

                        CompletePanel.SetActive(true);
                        Invoke("AllStagesFN", 4.5f);

                    }

                }

            }



        }


        else if (Application.loadedLevelName == "St5-M7")
        {

            // St5-M7 shows 43 and reads index 42.
            MissionNumber = 43;
            MissionNumUiText.text = "  " + MissionNumber;

            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);
                AirCamera.parent = null;

                MainCamera.enabled = true;


                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);
                CompletePanel.SetActive(true);


                MissionCoinsText.text = "" + MissionCoinsValue;

                ControlMe.canControl = false;

                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);

                Invoke("AllStagesFN", 4.5f);

                if (PlayerPrefs.GetInt(MissionDoneMemory[42]) == 0)
                {

                    MissionIsDone = true;
                    if (MissionIsDone)
                    {
                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        PlayerPrefs.SetInt(MissionDoneMemory[42], 1);
                        Debug.Log("Mission 7 - st 5 is done");
                        MissionIsDone = false;

                        // The outer block already froze control and showed the panel in this step.
                        // The inner block here adds only the reward, the done flag and one more
                        // scheduled load.
                        Invoke("AllStagesFN", 4.5f);

                    }

                }


            }



        }


        else if (Application.loadedLevelName == "St5-M8")
        {

            // St5-M8 shows 44 and reads index 43.
            MissionNumber = 44;
            MissionNumUiText.text = "  " + MissionNumber;

            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                CameraScreen.SetActive(false);
                AirCamera.parent = null;

                MainCamera.enabled = true;


                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);
                CompletePanel.SetActive(true);


                MissionCoinsText.text = "" + MissionCoinsValue;

                ControlMe.canControl = false;

                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);

                Invoke("AllStagesFN", 4.5f);

                if (PlayerPrefs.GetInt(MissionDoneMemory[43]) == 0)
                {

                    MissionIsDone = true;
                    if (MissionIsDone)
                    {
                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        PlayerPrefs.SetInt(MissionDoneMemory[43], 1);
                        Debug.Log("Mission 8 - st 5 is done");
                        MissionIsDone = false;

                        // Same destination as the load scheduled by the outer block.
                        Invoke("AllStagesFN", 4.5f);

                    }
                }

            }



        }


        else if (Application.loadedLevelName == "St5-M9")
        {

            // The last mission shows 45 and reads index 44, the highest index any branch uses.
            MissionNumber = 45;
            MissionNumUiText.text = "  " + MissionNumber;

            if ((DestroiedTanks >= TanksShouldDistroy && !MeHealth.MeIsDead) || EndMission || Input.GetKey(KeyCode.C))
            {

                AirCamera.parent = null;
                CameraScreen.SetActive(false);
                MainCamera.enabled = true;


                MissionComplete = true;

                JumpingCrouchingTex.SetActive(false);
                AirCamerasTex.SetActive(false);
                CompletePanel.SetActive(true);


                MissionCoinsText.text = "" + MissionCoinsValue;

                ControlMe.canControl = false;

                CanvasTexturesAndTexts.SetActive(false);
                MyTaxtures.SetActive(false);

                Invoke("AllStagesFN", 4.5f);


                // Index 44 guards the reward and the stage-five flag.
                if (PlayerPrefs.GetInt(MissionDoneMemory[44]) == 0)
                {

                    MissionIsDone = true;
                    if (MissionIsDone)
                    {
                        Coins.CoinsCount += MissionCoinsValue;


                        PlayerPrefs.SetInt(CoinsMemory, Coins.CoinsCount);
                        PlayerPrefs.SetInt(MissionDoneMemory[44], 1);
                        Debug.Log("Mission 9 - st 5 is done");
                        MissionIsDone = false;

                        // Written only on the first completion. Like the rest of stage 5, this
                        // mission goes to All_stages.
                        PlayerPrefs.SetInt("StageFiveIsDone", 1);

                        // Schedules the same stage-list load as the outer block, so no upgrade
                        // step follows the final mission.
                        Invoke("AllStagesFN", 4.5f);

                    }

                }




            }
        }


    }


    /// <summary>
    /// Reads two purchase keys with PlayerPrefs.GetInt, which returns 0 for a missing key. Only a
    /// stored value of exactly 1 shows an image; 0, a missing key or any other value hides it.
    /// </summary>
    public void Crouching_Jumping_Controlling()
    {
        // JumpingBuyingDone is read here and never written by this class, so the jump image
        // depends on a key stored elsewhere.
        if (PlayerPrefs.GetInt("JumpingBuyingDone") == 1)
        {
            // Jumping.JumpingEnabled is set true here but never set false in this class, so as a
            // static it keeps its value across scene loads.
            Jumping.JumpingEnabled = true;
            JumpingImage.SetActive(true);

        }
        else
            JumpingImage.SetActive(false);


        // Crouching affects only the image here; unlike jumping, no static flag is set.
        if (PlayerPrefs.GetInt("CrouchBuyingDone") == 1)
            CrouchingImage.SetActive(true);
        else
            CrouchingImage.SetActive(false);
    }


    /// <summary>
    /// Runs through Invoke by name, 3.5 seconds after a first completion that leads to the upgrade
    /// scene. If the method were renamed, those Invoke calls would have nothing to run.
    /// </summary>
    public void UpgradeSceneFN()
    {
        Debug.Log("UpgradeSceneFN");
        // Loads by scene name in single mode, which replaces the current scene and destroys this
        // component along with its pending AllStagesFN calls.
        SceneManager.LoadScene("Upgrade Scene");
    }


    /// <summary>
    /// The target of most delayed loads, reached through Invoke by name from the St branches after
    /// 4.5 seconds.
    /// </summary>
    public void AllStagesFN()
    {
        Debug.Log("AllStagesFN");

        // Replacing the scene ends this component, so any AllStagesFN calls still pending from
        // later physics steps never run.
        SceneManager.LoadScene("All_stages");
    }

    /// <summary>
    /// Used only by the Training branch, through Invoke by name with a 4.5-second delay.
    /// </summary>
    public void GoMainFN()
    {

        // Loads Main in single mode, replacing the Training scene and this component with it.
        SceneManager.LoadScene("Main");


    }




}
