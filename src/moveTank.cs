/*
 * Runs an enemy tank that drives around, chases the player, backs away from obstacles and fires
 * from its turret. Each Update clamps the tank's height and picks a moveType from the player's
 * height and a countdown. It then applies driving and reversing, and recomputes the offset to the
 * player before casting a ray toward it, so tankInRange is current when deciding to fire.
 * OnCollisionEnter sets TasadomDone, TranslateBack and a speed of 0; TranslateBackFN later clears
 * them and restores speed. reload gates firing, and Invoke sets it back after reloadTime seconds.
 */
using System;
using UnityEngine;

[Serializable]
public partial class moveTank : MonoBehaviour
{
	/// <summary>
	/// Per-axis firing distance. At the default of 0, no offset can be both below 0 and above 0, so
	/// tankInRange stays false.
	/// </summary>
	public System.Int32 TankFireRange;
	public System.Int32 SeePlayerRange;
	/// <summary>
	/// Mode 0 drives forward only while not engaging, mode 1 turns toward the player and drives at
	/// it, and mode 2 drives straight unless recovering from a collision.
	/// </summary>
	public System.Int32 moveType;
	/// <summary>
	/// Seconds before chasing is allowed; once it reaches 0 it stays there.
	/// </summary>
	public System.Single MoveTypeTimer;
	public System.Boolean tankInRange;
	public System.Int32 chkdistX;
	public System.Int32 chkdistZ;
	public System.Single chkdistY;
	public Transform player;
	public Transform turret;
	public Transform firePosition;
	public GameObject missle;
	public System.Single speed;
	public System.Single SpeedAfterCollissionEnding;
	public System.Int32 rotSpeed;
	public System.Int32 reloadTime;
	[NonSerialized]
	public System.Boolean seePlayer;
	public System.Boolean reload;
	public Vector3 moveDirection;
	public System.Boolean isRotating;
	public GameObject TankBullet;
	public AudioClip BulletSound;
	public System.Single TankRotSpeed;
	public System.Int32 Backspeed;
	public System.Single DawaranSpeed;
	public System.Boolean TasadomDone;
	public System.Boolean TranslateBack;
	/// <summary>
	/// Reversing lasts RotateTimer seconds and turns right from backwardTimer on. With the
	/// defaults, the tank backs up at 4 units/s for 5 s, turning at 30 degrees a second for the
	/// last 3 s, about 90 degrees in all.
	/// </summary>
	public System.Single backwardTimer;
	public System.Single TranslateBackTimer;
	public System.Single RotateTimer;
	/// <summary>
	/// Stops all driving; turret aiming and firing still run.
	/// </summary>
	public System.Boolean StaticTank;
	
	public moveTank()
	{
		this.SeePlayerRange=250;
		this.MoveTypeTimer=45f;
		this.speed=2f;
		this.SpeedAfterCollissionEnding=2f;
		this.rotSpeed=2;
		this.reloadTime=3;
		this.reload=true;
		this.moveDirection=new UnityEngine.Vector3(0,0,1);
		this.TankRotSpeed=0.5f;
		this.Backspeed=4;
		this.DawaranSpeed=30f;
		this.backwardTimer=2f;
		this.RotateTimer=5f;
	}
	
	void Start()
	{
		// centerOfMass returns a copy, so the changed vector must be assigned back.
		var centerOfMass = this.rigidbody.centerOfMass;
		centerOfMass.y=0;
		this.rigidbody.centerOfMass=centerOfMass;
		player=GameObject.FindWithTag("Me").transform;
	}
	
	void Awake()
	{
	}
	
	void Update()
	{
		this.AdjustTankPos_y();
		this.AdjustMoveType();
		this.MoveTypeTimerFN();
		this.TranslateFN();
		this.TranslateBackFN();
		this.shootable();
		var playerDirection = this.player.position - this.transform.position;
		RaycastHit hit = default(RaycastHit);
		// A ray that strikes nothing leaves hit.collider null and counts as no line of sight; a
		// player or tank bullet hit counts as line of sight.
		Physics.Raycast(this.transform.position,playerDirection,out hit);
		if (hit.collider != null && (hit.collider.gameObject.tag=="Me" || hit.collider.gameObject.tag=="TankBullet") )
		{
			seePlayer=true;
		}
		else
		{
			seePlayer=false;
		}
		// When the player is unseen or out of range, only mode 0 drives here; otherwise the turret
		// tracks the player.
		if (seePlayer==false || tankInRange==false )
		{
			if (moveType==0 && StaticTank==false )
			{
				this.transform.Translate(this.moveDirection *this.speed *Time.deltaTime);
			}
		}
		else
		{
			this.turret.rotation=Quaternion.LookRotation(this.player.position - this.turret.position);
			// A shot also needs MeHealth.MeIsDead to be false and ControlMe.canControl to be true.
			if (this.reload && this.tankInRange && !MeHealth.MeIsDead && ControlMe.canControl )
			{
				this.TankBullet=((GameObject) UnityEngine.Object.Instantiate(missle,firePosition.position,firePosition.rotation) );
				GetComponent<AudioSource>().PlayOneShot(BulletSound);
				// Relative force acts along the bullet's own forward axis, which it took from
				// firePosition's rotation.
				this.TankBullet.rigidbody.AddRelativeForce(UnityEngine.Vector3.forward *5000);
				this.reload=false;
				Invoke("reloadNow",reloadTime);
			}
		}
		if (this.moveType==1 && this.StaticTank==false )
		{
			if ((this.chkdistX) <this.SeePlayerRange && (this.chkdistZ) <this.SeePlayerRange && (this.chkdistX) >-this.SeePlayerRange && (this.chkdistZ) >-this.SeePlayerRange && seePlayer &&this.TasadomDone==false )
			{
				var targetRotation = Quaternion.LookRotation(this.player.position - this.transform.position);
				this.turret.rotation=Quaternion.LookRotation(this.player.position - this.turret.position);
				this.transform.rotation=Quaternion.Slerp(this.transform.rotation,targetRotation,Time.deltaTime *this.TankRotSpeed);
				this.transform.Translate(this.moveDirection *this.speed *Time.deltaTime);
			}
			// Inside firing range the tank halts to shoot; outside it, speed goes back to
			// SpeedAfterCollissionEnding.
			if (seePlayer && (this.chkdistX) <this.TankFireRange && (this.chkdistZ) <this.TankFireRange && (this.chkdistX) >-this.TankFireRange && (this.chkdistZ) >-this.TankFireRange )
			{
				this.speed=0;
			}
			else
			{
				this.speed=this.SpeedAfterCollissionEnding;
			}
		}
		if (this.moveType==2 && this.StaticTank==false )
		{
			if (this.TasadomDone==false )
			{
				this.transform.Translate(this.moveDirection *this.speed *Time.deltaTime);
			}
		}
	}
	
	void reloadNow()
	{
		this.reload=true;
	}
	
	void TranslateFN()
	{
		if (this.TasadomDone==false && seePlayer==false && this.tankInRange==false && this.StaticTank==false )
		{
			this.transform.Translate((Vector3.forward) *Time.deltaTime *this.speed);
		}
	}
	
	void shootable()
	{
		var tankX = this.transform.position.x;
		var tankZ = this.transform.position.z;
		var playerX = player.transform.position.x;
		var playerZ = player.transform.position.z;
		this.chkdistX=(System.Int32)((playerX - tankX) );
		this.chkdistZ=(System.Int32)((playerZ - tankZ) );
		// A square box test on truncated offsets, like the SeePlayerRange check in Update.
		if ((this.chkdistX) <this.TankFireRange && (this.chkdistZ) <this.TankFireRange && (this.chkdistX) >-this.TankFireRange && (this.chkdistZ) >-this.TankFireRange )
		{
			this.tankInRange=true;
		}
		else
		{
			this.tankInRange=false;
		}
	}
	
	void OnCollisionEnter(Collision hit)
	{
		// Only these tags start a collision recovery; other contacts do not stop the tank.
		if (hit.gameObject.tag=="AnyThing" || hit.gameObject.tag=="T-90" || hit.gameObject.tag=="Building" || hit.gameObject.tag=="WideJedar" || hit.gameObject.tag=="vehicle" || hit.gameObject.tag=="Tiger-Tank" || hit.gameObject.tag=="Merkava-Tank" )
		{
			TasadomDone=true;
			TranslateBack=true;
			speed=0;
		}
	}
	
	void RotateRight()
	{
		this.transform.Rotate(UnityEngine.Vector3.up *Time.deltaTime *this.DawaranSpeed);
	}
	
	void RotateLeft()
	{
		this.transform.Rotate(UnityEngine.Vector3.down *Time.deltaTime *this.DawaranSpeed);
	}
	
	void MoveTypeTimerFN()
	{
		this.MoveTypeTimer -= 1f *Time.deltaTime;
		if ((this.MoveTypeTimer) <=0 )
		{
			this.MoveTypeTimer=0;
			this.MoveTypeOneFN();
		}
	}
	
	void MoveTypeOneFN()
	{
		// This runs once MoveTypeTimer is 0, so the frame it expires already switches to mode 1,
		// before AdjustMoveType runs again next frame.
		if ((this.player.transform.position.y) <=2.7f && (MoveTypeTimer)==0 )
		{
			this.moveType=1;
		}
	}
	
	void AdjustMoveType()
	{
		if ((this.player.transform.position.y) <=2.7f && (MoveTypeTimer)==0 )
		{
			this.moveType=1;
		}
		else if ((this.player.transform.position.y) <=2.7f && (MoveTypeTimer)!=0 )
		{
			this.moveType=0;
		}
		else if ((this.player.transform.position.y) >=2.7f )
		{
			// Reached only when y is above 2.7, because exactly 2.7 matched the first two cases.
			// For example, a player at y 3.0 gives mode 2.
			this.moveType=2;
		}
	}
	
	void TranslateBackFN()
	{
		if (TranslateBack )
		{
			this.transform.Translate(Vector3.back *Time.deltaTime *this.Backspeed);
			this.TranslateBackTimer += 1 *Time.deltaTime;
			if ((this.TranslateBackTimer) >=this.backwardTimer )
			{
				this.RotateRight();
				// Recovery ends only after RotateTimer seconds, and the timer is reset so the next
				// collision starts from 0.
				if ((this.TranslateBackTimer) >=this.RotateTimer )
				{
					this.TranslateBack=false;
					this.TasadomDone=false;
					this.TranslateBackTimer=0;
					speed=SpeedAfterCollissionEnding;
				}
			}
		}
	}
	
	void AdjustTankPos_y()
	{
		// At or above 6.5, the tank is put back to y 6.
		if ((this.transform.position.y) >=6.5f )
		{
			var position = this.transform.position;
			position.y=6;
			this.transform.position=position;
		}
	}

}
