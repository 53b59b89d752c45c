/*
 * Drives an enemy vehicle toward or around the player tagged Me and fires projectiles at it. Each
 * Update runs a fixed sequence: clamp the height, pick a movement mode from the player's height
 * and a countdown, advance, back off after a collision, then compute the range box before the
 * line-of-sight raycast that drives aiming, firing and chasing. Collisions set TasadomDone and
 * TranslateBack, which pause forward driving until TranslateBackFN finishes reversing and turning.
 */
using UnityEngine;


[System.Serializable]
public class MoveBtr : MonoBehaviour {
	public int TankFireRange;
	public int SeePlayerRange = 250;
	public int moveType;
	public float MoveTypeTimer = 45;
	public bool tankInRange;
	public int chkdistX;
	public int chkdistZ;
	public float chkdistY;
	public Transform player;
	public Transform turret;
	public Transform firePosition;
	public GameObject missle;
	public float speed = 2.0f;
	public float SpeedAfterCollissionEnding=2f;
	public int rotSpeed = 2;
	public int reloadTime = 3;
	[System.NonSerialized]
	public bool seePlayer;
	public bool reload = true;
	public Vector3 moveDirection = new Vector3 (0, 0, 1);
	public bool isRotating;
	public GameObject TankBullet;
	public AudioClip BulletSound;
	public float TankRotSpeed =.5f;
	public int Backspeed = 4;
	public float DawaranSpeed = 30f;
	public bool TasadomDone;
	public bool TranslateBack;
	public float backwardTimer =2f;
	public float TranslateBackTimer;
	public float  RotateTimer=5f;
	public bool StaticTank;
	public void Start(){
		// Update reads player every frame, so an object tagged Me must exist when this starts.
		player = GameObject.FindWithTag("Me").transform;
	}
	public void Awake(){
	}
	public void Update () {
		AdjustTankPos_y();
		AdjustMoveType();
		MoveTypeTimerFN();
		TranslateFN();
		TranslateBackFN();
		shootable();

		// Raycast has no length limit; if it hits nothing, hit.collider is null and the player is
		// not seen.
		Vector3 playerDirection=player.position-transform.position;
		RaycastHit hit;
		Physics.Raycast(transform.position, playerDirection, out hit);
		// The TankBullet tag also counts as seeing the player, so a ray that meets a shell in
		// flight does not break sight.
		seePlayer=hit.collider != null && (hit.collider.gameObject.tag == "Me" || hit.collider.gameObject.tag == "TankBullet");

		if(seePlayer == false  	|| tankInRange==false   ){
			if(moveType==0 && !StaticTank)
				transform.Translate (moveDirection * speed * Time.deltaTime);
		}
		
		else if(seePlayer == true || tankInRange==true){
			turret.rotation = Quaternion.LookRotation(player.position - turret.position);
			// Fires only with both sight and range; reloadNow re-enables firing after reloadTime
			// seconds, 3 by default.
			if(reload && tankInRange && !MeHealth.MeIsDead && ControlMe.canControl) {
				TankBullet = (GameObject)Instantiate(missle, firePosition.position, firePosition.rotation);
				audio.PlayOneShot(BulletSound);
				TankBullet.rigidbody.AddRelativeForce(Vector3.forward * 5000);
				reload = false;
				
				Invoke ("reloadNow", reloadTime);
			}
		}
		if(moveType==1 && !StaticTank){

			// While chasing, the hull turns gradually toward the player at TankRotSpeed as long as
			// the player is inside the SeePlayerRange box and the vehicle is not recovering from a
			// collision.
			if(chkdistX < SeePlayerRange && chkdistZ < SeePlayerRange && chkdistX > -SeePlayerRange && chkdistZ > -SeePlayerRange && seePlayer && !TasadomDone){
				
				Quaternion tankRot = Quaternion.LookRotation(player.position - transform.position);
				// Turret Rotation
				
				turret.rotation = Quaternion.LookRotation(player.position - turret.position);
				transform.rotation = Quaternion.Slerp(transform.rotation, tankRot,  Time.deltaTime * TankRotSpeed);
				transform.Translate (moveDirection * speed * Time.deltaTime);
			}
			// Within fire range and in sight it stops to shoot; otherwise speed returns to
			// SpeedAfterCollissionEnding every frame.
			if(seePlayer && chkdistX < TankFireRange && chkdistZ < TankFireRange && chkdistX > -TankFireRange && chkdistZ > -TankFireRange)
				speed=0;
			else speed=SpeedAfterCollissionEnding;
		}
		if(moveType==2 && !StaticTank && !TasadomDone)
			transform.Translate (moveDirection * speed * Time.deltaTime);
	}
	public virtual void  reloadNow () {
		reload = true;
	}
	public virtual void TranslateFN(){
		if(!TasadomDone && !seePlayer && !tankInRange && !StaticTank)
			transform.Translate (Vector3.forward * Time.deltaTime * speed);
	}

	public virtual void shootable() {
		float tank_x = transform.position.x; 
		float tank_z = transform.position.z; 
		
		float pla_x = player.transform.position.x; 
		float pla_z = player.transform.position.z; 
		// Offsets are truncated to int, so 49.8 becomes 49. The range is a square box on x and z,
		// not a circle, and a TankFireRange of 0 never puts the player in range.
		chkdistX = (int) (pla_x - tank_x);
		chkdistZ = (int) (pla_z - tank_z);
		
		if(chkdistX < TankFireRange && chkdistZ < TankFireRange && chkdistX > -TankFireRange && chkdistZ > -TankFireRange)
			tankInRange = true;
		else
			tankInRange = false;
	}
	public void OnCollisionEnter(Collision hit){
		if(hit.gameObject.tag =="AnyThing"||hit.gameObject.tag =="T-90"||hit.gameObject.tag =="Building"
		   ||hit.gameObject.tag =="WideJedar"||hit.gameObject.tag== "vehicle"||hit.gameObject.tag =="Tiger-Tank"
		   ||hit.gameObject.tag== "Merkava-Tank"){
			TasadomDone=true;
			TranslateBack=true;
			speed=0;
		}
	}
	public virtual void  RotateRight () {
		transform.Rotate (Vector3.up * Time.deltaTime * DawaranSpeed);
	}
	public virtual void  RotateLeft () {
		transform.Rotate (Vector3.down * Time.deltaTime * DawaranSpeed);
	}

	public virtual void MoveTypeTimerFN() {
		// Counts down in seconds and is pinned at 0, so the checks for exactly 0 in AdjustMoveType
		// and MoveTypeOneFN hold after it expires.
		MoveTypeTimer -= 1 * Time.deltaTime;
		if(MoveTypeTimer <=0){
			
			MoveTypeTimer=0;
			MoveTypeOneFN();
		}
	}
	public virtual void MoveTypeOneFN(){
		if(player.transform.position.y <=2.7f  && MoveTypeTimer == 0)
			moveType =1;
	}
	public virtual void AdjustMoveType(){
		// With the player at or below height 2.7, mode 0 is picked before the countdown ends and
		// chase mode 1 after it; above 2.7, mode 2 drives straight ahead.
		if(player.transform.position.y <=2.7f  && MoveTypeTimer == 0)
			moveType =1;
		else if(player.transform.position.y <=2.7f  && MoveTypeTimer != 0)
			moveType =0;
		else if(player.transform.position.y >=2.7f )
			moveType =2;
	}
	public virtual void TranslateBackFN(){
		if(TranslateBack){

		transform.Translate (Vector3.back * Time.deltaTime * Backspeed);
		TranslateBackTimer += 1 * Time.deltaTime;
			// With the defaults it reverses alone for 2 seconds, then reverses while turning right
			// until 5 seconds, then clears the collision state and restores speed.
			if(TranslateBackTimer >= backwardTimer){
				RotateRight();
				if(TranslateBackTimer >= RotateTimer){
					TranslateBack=false;
					TasadomDone=false;
					TranslateBackTimer=0;
					speed=SpeedAfterCollissionEnding;
				}
			}


		}
	}
	public virtual void AdjustTankPos_y () {
		// Snaps the height to 6 whenever it reaches 6.5.
		if(transform.position.y >= 6.5f){
			Vector3 tankPos = transform.position;
			tankPos.y = 6;
			transform.position = tankPos;
		}
	}
}
