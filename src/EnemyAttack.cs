/*
 * Moves an enemy tank around the player and fires shells at it. shot reschedules itself every 1–2
 * seconds, stops movement, and queues realShot 5 seconds later. realShot spawns a BulletTank shell
 * from Madfa3Obj and queues changePosition, which picks a new waypoint and restarts movement. Each
 * frame, Update refreshes the range flag, steers the tank and pitches Madfa3Obj toward the player.
 */
using System;
using UnityEngine;
[Serializable]
public class EnemyAttack : MonoBehaviour
{
	public Transform Me;

	public Transform BulletTank;

	public bool tankInRange;

	public int BulletForce = 8000;

	public float TurnSpeedMultiplier = 0.1f;

	public int chkdistX;

	public int chkdistZ;

	public float chkdistY;

	public float speed = 1;

	public float translateSpeed = 0.2f;

	public int ShootsNum;

	public Transform Madfa3Obj;

	public AudioClip BullitSound;

	public bool ShootIsAvailable = true;

	public Vector3 neededPosition;

	public bool moveTankNow = true;

	private float timestamp;

	public virtual void Start()
	{
		// An object tagged "Me" must exist in the scene. Otherwise the lookup returns null and
		// .transform throws.
		Me = GameObject.FindGameObjectWithTag("Me").transform;
		changePosition();
		Invoke("shot", 1);
	}

	public virtual void shot()
	{
		moveTankNow = false;
		Invoke("realShot", 5f);
		// shot repeats every 1 to 2 seconds while each realShot waits 5 seconds, so several
		// realShot calls are pending at once.
		Invoke("shot", UnityEngine.Random.Range(1f, 2f));
	}

	public virtual void realShot()
	{
		if (!MeHealth.MeIsDead)
		{
			Transform bullet = (Transform)UnityEngine.Object.Instantiate(BulletTank, Madfa3Obj.transform.position, Madfa3Obj.transform.rotation);
			audio.PlayOneShot(BullitSound);
			bullet.rigidbody.AddRelativeForce((Vector3.forward * BulletForce));
			Invoke("changePosition", UnityEngine.Random.Range(15f, 20.5f));
		}
	}

	public virtual void changePosition()
	{
		// The waypoint is 500 units from the player in a random direction and then set to the
		// tank's own height. For example, player (0,0,0) with direction (0.6,0.8,0) gives (300,
		// tankY, 0), which is 300 units away horizontally.
		neededPosition = Me.position + (UnityEngine.Random.onUnitSphere * 500);
		neededPosition.y = transform.position.y;
		moveTankNow = true;
	}

	public virtual void Update()
	{
		shootable();
		moveTank();
		Vector3 eulerAngles;
		Quaternion pitchRotation;
		chkdistY = Me.transform.position.y - Madfa3Obj.transform.position.y;
		pitchRotation = Quaternion.LookRotation(Me.position - Madfa3Obj.position);
		eulerAngles = pitchRotation.eulerAngles;
		// Only the pitch from the look rotation is kept, so the barrel only tilts. The Slerp
		// factor 90*deltaTime reaches 1 at frames longer than about 11 ms, and the tilt then
		// snaps.
		eulerAngles.y = Madfa3Obj.eulerAngles.y;
		eulerAngles.z = Madfa3Obj.eulerAngles.z;
		pitchRotation.eulerAngles = eulerAngles;
		Madfa3Obj.rotation = Quaternion.Slerp(Madfa3Obj.rotation, pitchRotation, 90 * Time.deltaTime);
	}

	public virtual void ShootIsAvailableFN()
	{
		ShootIsAvailable = true;
	}

	public virtual void shootable()
	{
		chkdistX = (int)(Me.transform.position.x - transform.position.x);
		chkdistZ = (int)(Me.transform.position.z - transform.position.z);
		// In range means within 10 units on both x and z, which forms a square. Distances are
		// truncated to int first, so a gap of 9.9 counts as 9 and is in range, while 10.9 counts
		// as 10 and is out.
		if (chkdistX < 10 && chkdistZ < 10 && chkdistX > -10 && chkdistZ > -10)
		{
			tankInRange = true;
		}
		else
		{
			tankInRange = false;
		}
	}

	public virtual void moveTank()
	{
		Quaternion destination;
		if (moveTankNow)
		{
			// While moving, the tank drives forward at 80*translateSpeed units per second (16 with
			// the default 0.2) and turns toward neededPosition. When stopped, it only turns to
			// face the player, a little faster.
			transform.Translate(0, 0, 80 * Time.deltaTime * translateSpeed);
			destination = Quaternion.LookRotation(neededPosition - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, destination, 15 * Time.deltaTime * TurnSpeedMultiplier);
		}
		else
		{
			destination = Quaternion.LookRotation(Me.position - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, destination, 20 * Time.deltaTime * TurnSpeedMultiplier);
		}
	}

	public virtual void Main()
	{
	}
}
