using UnityEngine;

//--- VARIABLES ---

// Objects

[RequireComponent(typeof(CharacterController))]
public class ControlMeTraining : MonoBehaviour
{
public Joystick moveTouchPad;
public Joystick rotateTouchPad;

public Transform cameraPivot;

// Options
public static float forwardSpeed = 12.5f;
public static float backwardSpeed = 9.5f;
public static float sidestepSpeed = 12.5f;
public float jumpSpeed = 8;
public float inAirMultiplier = 0.5f;
private Vector2 rotationSpeed = new Vector2(55, 30);
public float tiltPositiveYAxis = 0.6f;
public float tiltNegativeYAxis = 0.4f;
public float tiltXAxisMinimum = 0.1f;

public static bool Gun02Walk = false;
/// <summary>
/// Holds 13 spawn slots; ControlPlayerPos reads indexes 0 to 12.
/// </summary>
public Vector3[] MePlayerPosition = new Vector3[13];
public Vector3[] MePlayerRotation = new Vector3[13];

//FOr Random Position
private int PositionIndex;
// Private vars
private Transform thisTransform;
private CharacterController character;
private Vector3 cameraVelocity;
private Vector3 velocity;
private bool canJump = true;

// Stands for ControlMe.canControl, which pause and the mission and health scripts set.
public static bool canControl { get { return ControlMe.canControl; } set { ControlMe.canControl = value; } }
public Transform MePlayer;
public AudioClip walkingSound;


public string[] FpsSpeedMemory;

public Vector2 camRotation = Vector2.zero;

//--- FUNCTIONS ---

// The Start function is called once when the scene starts
public void Start() {
    RenderSettings.fog = true;
	// Saved speeds raise this class's own forwardSpeed, backwardSpeed and sidestepSpeed, which
	// Update uses. Missing keys read 0 and change nothing.
	if(PlayerPrefs.GetInt(FpsSpeedMemory[0]) > forwardSpeed)
	{
        forwardSpeed = PlayerPrefs.GetInt(FpsSpeedMemory[0]);
	}
	
	if(PlayerPrefs.GetInt(FpsSpeedMemory[1]) > backwardSpeed)
	{
        backwardSpeed = PlayerPrefs.GetInt(FpsSpeedMemory[1]);
	}
	
	if(PlayerPrefs.GetInt(FpsSpeedMemory[2]) > sidestepSpeed)
	{
        sidestepSpeed = PlayerPrefs.GetInt(FpsSpeedMemory[2]);
	}

    thisTransform = GetComponent<Transform>();
    character = GetComponent<CharacterController>();
}
public void Awake()
{
ButtonManager.ShowSecondCam = true;
// Needs an object tagged "Me". Awake runs before Start, so the spawn point is set before any
// movement.
MePlayer = GameObject.FindGameObjectWithTag("Me").transform;
ControlPlayerPos();
canControl = true;
}//Awake

// Update is called once per frame
public void Update ()
{
//Mute when not controlling
if(!ButtonManager.ShowSecondCam || (!canControl && !MeHealth.MeIsDead))
audio.mute = true;

Vector3 moveDirection = Vector3.zero;
//By default move is zro
if(ButtonManager.ShowSecondCam 
	&& canControl 
	&& !MeHealth.MeIsDead 
	&& !pause.GameIsPaused)
	{
	    //--- Apply movement from move joystick ---
	    moveDirection = thisTransform.TransformDirection(new Vector3(moveTouchPad.position.x, 0, moveTouchPad.position.y));
	    // Flattening and normalising keep only direction; stick magnitude is applied below. A
	    // centred stick stays zero.
	    moveDirection.y = 0;
	    moveDirection.Normalize();
		
		//no move no sound
		if(moveDirection == Vector3.zero) audio.mute = true; else audio.mute = false;
	}
	
    // The dominant stick axis picks the speed. (0.3, 0.8) moves forward at 12.5 × 0.8 = 10, and
    // (0.8, -0.3) sidesteps at 12.5 × 0.8. When control is blocked only gravity moves the
    // character.
    Vector2 padVector = new Vector2(Mathf.Abs(moveTouchPad.position.x), Mathf.Abs(moveTouchPad.position.y));
    if(padVector.y > padVector.x)
    {
    	Gun02Walk = true;
        if(moveTouchPad.position.y > 0)
        {
            moveDirection *= (forwardSpeed * padVector.y);
            Gun02Walk = true;
        }
        else
        {
            moveDirection *= (backwardSpeed * padVector.y);
        }
        Gun02Walk = true;
    }
    else
    {
        moveDirection *= (sidestepSpeed * padVector.x);
        Gun02Walk = true;
    }

    moveDirection += velocity;
    // Gravity is added fresh each frame rather than accumulated, so falling speed stays constant.
    moveDirection += Physics.gravity;
    moveDirection *= Time.deltaTime;
    character.Move(moveDirection);

    if(character.isGrounded)
        velocity = Vector3.zero;

    //--- Rotation ---
    if(character.isGrounded)
    {
        // The x position is used for the horizontal rotation
        if(rotateTouchPad)
        {
            camRotation = rotateTouchPad.position;
        }

        // Turning happens only while grounded. Stick x turns the body by up to 55 degrees a
        // second, and stick y pitches the camera pivot by up to 30.
        camRotation.x = camRotation.x * rotationSpeed.x;
        camRotation.y = camRotation.y * rotationSpeed.y;

        camRotation *= Time.deltaTime;
        thisTransform.Rotate(0, camRotation.x, 0, Space.World);

        Vector3 clampedLook = cameraPivot.transform.eulerAngles;
        clampedLook.x -= camRotation.y; //Align look rotation y position with in vertical clamps
        // Euler angles run from 0 to 360. Values from 5 to 300 snap to 5 and values from 300 to
        // 342 snap to 342, so pitch stays within 342 to 360 and 0 to 5.
        if(clampedLook.x > 5 && clampedLook.x < 300)
        {
            clampedLook.x = 5;
        }
        if(clampedLook.x < 342 && clampedLook.x > 60)
        {
            clampedLook.x = 342;
        }
        cameraPivot.transform.eulerAngles = clampedLook;
    }
}//Update
	
	public void OnEndGame () //When game is over
	{
	// The joysticks are switched off before the component itself.
	moveTouchPad.Disable();
		if(rotateTouchPad) //this is allowing this code to be used for a multi-touch game
		rotateTouchPad.Disable();
		
	enabled = false; //our whole script is now off
	}

	public void ControlPlayerPos ()
	{
		// Integer Random.Range excludes the maximum, so it gives 1 to 13, mapped to array slots 0
		// to 12.
		PositionIndex = Random.Range(1, 14);
		//1, 14 is max range you have to keep the number of index in mind 
		Debug.Log("Index ="+ PositionIndex);
		if(PositionIndex == 1) //Position for player 1
		{
			MePlayer.transform.position = MePlayerPosition[0];
			MePlayer.transform.eulerAngles = MePlayerRotation[0];
		}
		else if(PositionIndex == 2) //Position for player 2
		{
			MePlayer.transform.position = MePlayerPosition[1];
			MePlayer.transform.eulerAngles = MePlayerRotation[1];
		}
		else if(PositionIndex == 3) //Position for player 3
		{
			MePlayer.transform.position = MePlayerPosition[2];
			MePlayer.transform.eulerAngles = MePlayerRotation[2];
		}
		else if(PositionIndex == 4 && MePlayer) //Position for player 4
		{
			MePlayer.transform.position = MePlayerPosition[3];
			MePlayer.transform.eulerAngles = MePlayerRotation[3];
		}
		else if(PositionIndex == 5 && MePlayer) //Position for player 5
		{
			MePlayer.transform.position = MePlayerPosition[4];
			MePlayer.transform.eulerAngles = MePlayerRotation[4];
		}
		else if(PositionIndex == 6 && MePlayer) //Position for player 6
		{
			MePlayer.transform.position = MePlayerPosition[5];
			MePlayer.transform.eulerAngles = MePlayerRotation[5];
		}
		else if(PositionIndex == 7 && MePlayer) //Position for player 7
		{
			MePlayer.transform.position = MePlayerPosition[6];
			MePlayer.transform.eulerAngles = MePlayerRotation[6];
		}
		else if(PositionIndex == 8 && MePlayer) //Position for player 8
		{
			MePlayer.transform.position = MePlayerPosition[7];
			MePlayer.transform.eulerAngles = MePlayerRotation[7];
		}
		else if(PositionIndex == 9 && MePlayer) //Position for player 9
		{
			MePlayer.transform.position = MePlayerPosition[8];
			MePlayer.transform.eulerAngles = MePlayerRotation[8];
		}
		else if(PositionIndex == 10 && MePlayer) //Position for player 10
		{
			MePlayer.transform.position = MePlayerPosition[9];
			MePlayer.transform.eulerAngles = MePlayerRotation[9];
		}
		else if(PositionIndex == 11 && MePlayer) //Position for player 11
		{
			MePlayer.transform.position = MePlayerPosition[10];
			MePlayer.transform.eulerAngles = MePlayerRotation[10];
		}
		else if(PositionIndex == 12 && MePlayer) //Position for player 12
		{
			MePlayer.transform.position = MePlayerPosition[11];
			MePlayer.transform.eulerAngles = MePlayerRotation[11];
		}
		else if(PositionIndex == 13 && MePlayer) //Position for player 13
		{
			MePlayer.transform.position = MePlayerPosition[12];
			MePlayer.transform.eulerAngles = MePlayerRotation[12];
		}
		
		//Do not add more if/else statments
		//Use max number of whatever = for example max players
	}//ControlPlayerPos
}
