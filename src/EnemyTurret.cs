/*
 * Moves this enemy toward the object tagged "Me" and turns to face it, holding its place when very
 * close. While the player is near, it spawns madfa3Eexp and qazifaPrefab at the "madfa3" child and
 * pushes the second forward on a fixed cooldown. shootable recomputes tankInRange, chkdistX and
 * chkdistZ at the end of each Update, so moving and firing use the previous frame's offsets.
 */
using System;
using UnityEngine;

[Serializable]
public partial class EnemyTurret : MonoBehaviour
{
	public Transform myTank;
	public Transform qazifaPrefab;
	public Transform madfa3Eexp;
	public System.Boolean tankInRange;
	public System.Int32 FireForce;
	public System.Single TrackingStrength;
	public System.Int32 chkdistX;
	public System.Int32 chkdistZ;
	public System.Single speed;
	public System.Single translateSpeed;
	/// <summary>
	/// Seconds between shots. Update pushes timestamp this far ahead after each shot, and timestamp
	/// starts at 0, so the first in-range frame fires at once.
	/// </summary>
	private System.Single timeBetweenShots;
	private System.Single timestamp;
	
	public EnemyTurret()
	{
		this.FireForce=6000;
		this.TrackingStrength=0.1f;
		this.speed=1;
		this.translateSpeed=0.2f;
		this.timeBetweenShots=1.9f;
	}
	
	void Start()
	{
		myTank=GameObject.FindGameObjectWithTag("Me").transform;
	}
	
	void Update()
	{
		if (this.tankInRange && (Time.time) >=this.timestamp )
		{
			UnityEngine.Object.Instantiate(madfa3Eexp,this.transform.Find("madfa3").transform.position,Quaternion.identity);
			var qazifa = ((Transform) UnityEngine.Object.Instantiate(qazifaPrefab,this.transform.Find("madfa3").transform.position,Quaternion.identity) );
			qazifa.rigidbody.AddRelativeForce(this.transform.forward *FireForce);
			this.timestamp=Time.time + this.timeBetweenShots;
		}
		// Within 50 units on both axes, this forward step and the backward step below cancel out,
		// so the turret keeps turning but stays in place.
		if ((this.chkdistX) <5000 && (this.chkdistZ) <5000 && (this.chkdistX) >-5000 && (this.chkdistZ) >-5000 )
		{
			var targetRotation = Quaternion.LookRotation(this.myTank.position - this.transform.position);
			this.transform.rotation=Quaternion.Slerp(this.transform.rotation,targetRotation,25 *Time.deltaTime *this.TrackingStrength);
			this.transform.Translate(0,0,29 *Time.deltaTime *this.translateSpeed);
		}
		if ((this.chkdistX) <50 && (this.chkdistZ) <50 && (this.chkdistX) >-50 && (this.chkdistZ) >-50 )
		{
			this.transform.Translate(0,0,-29 *Time.deltaTime *this.translateSpeed);
		}
		this.shootable();
	}
	
	void shootable()
	{
		var turretX = this.transform.position.x;
		var turretZ = this.transform.position.z;
		var playerX = this.myTank.transform.position.x;
		var playerZ = this.myTank.transform.position.z;
		// Casting truncates toward zero, so an offset of 54.9 becomes 54 and counts as in range,
		// while 55.2 becomes 55 and does not. The test is a square box, not a circle.
		this.chkdistX=(System.Int32)((playerX - turretX) );
		this.chkdistZ=(System.Int32)((playerZ - turretZ) );
		if ((this.chkdistX) <55 && (this.chkdistZ) <55 && (this.chkdistX) >-55 && (this.chkdistZ) >-55 )
		{
			this.tankInRange=true;
		}
		else
		{
			this.tankInRange=false;
		}
	}

}
