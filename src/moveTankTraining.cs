/*
 * Drives an enemy tank each frame: it clamps the tank's height, picks a movement mode from the
 * player's height and a countdown, moves or reverses after collisions, and fires when a raycast
 * sees the player inside a square fire range. TranslateFN reads seePlayer and tankInRange from the
 * previous frame, because shootable and the raycast only refresh them after it runs.
 */
using UnityEngine;

public class moveTankTraining : MonoBehaviour
{
public int TankFireRange;
public int SeePlayerRange = 250;
public bool seePlayer;
public int moveType;
public float MoveTypeTimer = 45.0f;
public bool tankInRange;
public int chkdistX;
public int chkdistZ;
public float chkdistY;
public Transform player;
public Transform turret;
public Transform firePosition;
public GameObject missle;
public bool reload = true;
public int reloadTime = 3;
public float speed = 2.0f;
public float SpeedAfterCollissionEnding = 2.0f;
public int rotSpeed = 2;
public Vector3 moveDirection = new Vector3 (0, 0, 1);
public bool isRotating = false;
public GameObject TankBullet;
public AudioClip BulletSound;

// Car & others

public float TankRotSpeed = 0.5f;
public int Backspeed = 4;
public float DawaranSpeed = 30.0f;
public bool TasadomDone = false;
public bool TranslateBack = false;
public float backwardTimer = 2.0f;
public float TranslateBackTimer;
public float RotateTimer = 5.0f;

// StaticTank

public bool StaticTank = false;


public void Start ()
{
	// Keeps the rigidbody's center of mass x and z but sets its local y to 0.
	Vector3 centerOfMass = GetComponent<Rigidbody>().centerOfMass;
	centerOfMass.y = 0;
	GetComponent<Rigidbody>().centerOfMass = centerOfMass;
	player = GameObject.FindWithTag("Me").transform;
}

public void Awake ()
{

}

public void Update ()
{
	AdjustTankPos_y();
	AdjustMoveType();
	MoveTypeTimerFN();
	TranslateFN();
	TranslateBackFN();
	
	shootable();
// Looking for player
Vector3 direction = player.position - transform.position;
RaycastHit hit;
// Casts from the tank's pivot toward the player with no length limit.
Physics.Raycast(transform.position, direction, out hit);

// The tank sees the player only when the first collider along the ray is tagged "Me" or
// "TankBullet"; a ray that strikes nothing sees nothing.
seePlayer = hit.collider != null && (hit.collider.gameObject.tag == "Me" || hit.collider.gameObject.tag == "TankBullet");

	//Start loking for player
	if(seePlayer && tankInRange)
	{
		turret.rotation = Quaternion.LookRotation(player.position - (turret.position));
		
		// Clearing reload and invoking reloadNow after reloadTime seconds allows one shot per
		// reloadTime, 3 seconds by default.
		if(reload && tankInRange && !MeHealth.MeIsDead && ControlMe.canControl)
		{
			TankBullet = (GameObject)Instantiate(missle, firePosition.position, firePosition.rotation);
			this.audio.PlayOneShot(BulletSound);
			
			TankBullet.GetComponent<Rigidbody>().AddRelativeForce (Vector3.forward * 5000);
			reload = false;
			Invoke("reloadNow", reloadTime);
		}//if reload
	}//if seeplayer
	else if(moveType == 0 && !StaticTank)
	{
	// Mode 0 cruises straight in local space whenever the player is not both seen and in range.
	transform.Translate(moveDirection * speed * Time.deltaTime);
	}
	
	
	
	//Start Movemnet
	if(moveType == 1 && !StaticTank)
	{
		// Chasing needs the player within SeePlayerRange on both x and z, a square and not a
		// circle, and no collision recovery in progress.
		if (chkdistX < SeePlayerRange && chkdistZ < SeePlayerRange && chkdistX > -SeePlayerRange && chkdistZ > -SeePlayerRange && seePlayer && !TasadomDone)
        {
	    // Determine which direction to rotate towards
	    Quaternion targetRotation = Quaternion.LookRotation(player.position - (transform.position));
	    turret.rotation = Quaternion.LookRotation(player.position - (turret.position));
	    transform.rotation = Quaternion.Slerp (transform.rotation, targetRotation, Time.deltaTime * TankRotSpeed);
		transform.Translate(moveDirection * speed * Time.deltaTime);
		}
		
		// In mode 1 this rewrites speed every frame: 0 inside fire range, otherwise
		// SpeedAfterCollissionEnding.
		if(seePlayer && 								//if see player 
		chkdistX < TankFireRange && 
		chkdistZ < TankFireRange && 
		chkdistX > -TankFireRange && 
		chkdistZ > -TankFireRange)						//and in fire range
		speed = 0; else 								//then stand
		speed = SpeedAfterCollissionEnding; 			//else continue to chase 
	}//if movetype1
	
	
	//Can't see the player but just move
	if(moveType == 2 && !StaticTank && !TasadomDone)
	{
	transform.Translate(moveDirection * speed * Time.deltaTime);
	}
	
	
	
}//Update

	public void reloadNow () //for Reload firing units /sec
{
	reload = true; //yes, you can shoot!
}//reloadNow

public void TranslateFN ()
{

	if(!TasadomDone && !seePlayer && !tankInRange && !StaticTank)//move if nothing
	{
	transform.Translate(Vector3.forward*Time.deltaTime*speed);
	}
}

public void shootable ()
{
//Distance between enemy and player
float ex = transform.position.x;
float ez = transform.position.z;

float x = player.transform.position.x;
float z = player.transform.position.z;

// Casting truncates toward zero, so gaps of 9.9 and -9.9 become 9 and -9; only x and z count, not
// height.
chkdistX = (int)(x - ex);
chkdistZ = (int)(z - ez);

	// With TankFireRange left at 0 no value passes both bounds, so tankInRange stays false.
	if(chkdistX < TankFireRange && chkdistZ < TankFireRange && chkdistX > -TankFireRange && chkdistZ > -TankFireRange) //if near to player
	tankInRange = true; else tankInRange = false;

}//shootable


public void OnCollisionEnter(Collision hit)
{
	if(hit.gameObject.tag == "AnyThing" || hit.gameObject.tag == "T-90" || hit.gameObject.tag == "Building" || hit.gameObject.tag == "WideJedar" || hit.gameObject.tag == "vehicle" || hit.gameObject.tag == "Tiger-Tank" || hit.gameObject.tag == "Merkava-Tank")
	{
		// These flags stop forward movement and start the reverse-and-turn sequence in
		// TranslateBackFN.
		TasadomDone = true;
		TranslateBack = true;
		speed  = 0;
	}
}//OnCollisionEnter

public void RotateRight()
{
transform.Rotate((Vector3.up) * Time.deltaTime * DawaranSpeed);
}

public void RotateLeft()
{
transform.Rotate((Vector3.down) * Time.deltaTime * DawaranSpeed);
}

public void MoveTypeTimerFN()
{
// Counts down from 45 seconds by default and is held at 0 once it runs out.
MoveTypeTimer -= 1 * Time.deltaTime;
	if(MoveTypeTimer <= 0)
	{
		MoveTypeTimer = 0;		
		MoveTypeOneFN();
	}
}//function MoveTypeTimerFN

public void MoveTypeOneFN()
{
	if(player.transform.position.y <= 2.7f)
	{
		if(MoveTypeTimer == 0)
		{
		moveType = 1;
		}

	}
}//MoveTypeOneFN

public void AdjustMoveType ()
{
	// A player at or below 2.7 height gets mode 0 while the countdown runs and mode 1 after it
	// ends; above 2.7 gives mode 2.
	if(player.transform.position.y <= 2.7f && MoveTypeTimer == 0)
	{
		moveType = 1;
	}else if(player.transform.position.y <= 2.7f && MoveTypeTimer != 0)
	{
	moveType = 0;
	}else if(player.transform.position.y >= 2.7f)
	{
	moveType = 2;
	}
}//AdjustMoveType

public void TranslateBackFN()
{

	if(TranslateBack)
	{
	transform.Translate(Vector3.back * Time.deltaTime*Backspeed);
		
		TranslateBackTimer += 1 * Time.deltaTime;
		
		// With the defaults the tank backs straight for 2 seconds, then backs while turning right
		// at 30 degrees per second for 3 more, about 90 degrees, and resets at 5 seconds.
		if(TranslateBackTimer >= backwardTimer)
		{
			RotateRight();
			
			if(TranslateBackTimer >= RotateTimer)
			{
				TranslateBack = false;
				TasadomDone = false;
				TranslateBackTimer = 0;
				speed = SpeedAfterCollissionEnding;
			}
			
		}
	}
	
}

public void AdjustTankPos_y()
{
// For Adjusting Tank 
	if(transform.position.y >= 6.5f)
	{
		// Any height of 6.5 or more snaps to 6; heights between 6 and 6.5 are left alone.
		int tp;
		tp = 6;
		Vector3 temp = transform.position;
		temp.y = tp;
		transform.position = temp;
	}

}
// End Of Adjusting tank
}
