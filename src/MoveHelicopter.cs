/*
 * Flies an enemy helicopter at a fixed height of 37 toward the player tagged Me, and fires when it
 * is close and has the player in sight.
 */
using UnityEngine;
using System;

[System.Serializable]
public class MoveHelicopter : MonoBehaviour {
	public Transform MePlayer;
	public bool Rotate;
	public AudioClip BulletSound;
	public float rotationSpeed=1;
	public Transform firePosition;
	public GameObject HelicopterBullet;
	private bool reload=true;
	public float reloadTime = 0.5f;
	public bool EnanleShoot;
	public int HeliMoveSpeed=9;
	public bool EnableMove = true;
	public bool Static;
	[System.NonSerialized]
	public static bool seePlayer;
	public int SpawnX = 1120, SpawnY = 35, SpawnZ = 753;
	public int ShootingForce = 6000;
	public void Awake(){
	}
	public void Start(){
		if(MePlayer==null)
			MePlayer = GameObject.FindWithTag("Me").transform;
	}
	public void Update(){
		Vector3 heliPos = transform.position;
		heliPos.y = 37;
		transform.position = heliPos;
		Vector3 playerDirection=MePlayer.position-transform.position;
		// Rotate the object to face the target
		Quaternion rotation = Quaternion.LookRotation(playerDirection);
		
		
		RaycastHit hit;
		Physics.Raycast(transform.position, playerDirection, out hit);
		// seePlayer is static, so every helicopter overwrites the single value that all instances
		// read.
		seePlayer=hit.collider != null && (hit.collider.gameObject.tag == "Me" || hit.collider.gameObject.tag == "ApacheBullet");
		
		// Inside a 3000-unit x/z box it turns toward the player and flies forward at 40 units per
		// second.
		if(playerDirection.x<3000 &&
		   playerDirection.z<3000 &&
		   playerDirection.x>-3000 &&
		   playerDirection.z>-3000&&!MeHealth.MeIsDead ){
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, 3*Time.deltaTime*1);
			transform.position = transform.position + transform.forward * 40 * Time.deltaTime;
		}
		
		
		if(playerDirection.x<100 &&
		   playerDirection.z<100 &&
		   playerDirection.x>-100 &&
		   playerDirection.z>-100&& !MeHealth.MeIsDead){
			// Within 100 units this cancels the forward step, so the helicopter hovers and keeps
			// turning while it fires.
			transform.position =transform.position + transform.forward * -40 * Time.deltaTime;
			if(reload && seePlayer)
				HelicopterShooting();
		}
	}
	public virtual void HelicopterShooting() {
		if(!MeHealth.MeIsDead){
			GameObject bullet = (GameObject)Instantiate(HelicopterBullet, firePosition.position, firePosition.rotation);
			// Force is applied along the bullet's negative local forward axis; ReloadNow re-arms
			// after reloadTime, 0.5 seconds by default.
			bullet.rigidbody.AddRelativeForce(Vector3.forward * -  ShootingForce);
			audio.PlayOneShot(BulletSound);
			reload = false;
			Invoke ("ReloadNow", reloadTime);
		}
	}
	public virtual void ReloadNow () {
		EnanleShoot = false;
		reload = true;
	}
	public void OnCollisionEnter (Collision other) {
		
		// Collisions only produce a log message.
		if(other.gameObject.tag=="Apache")
			Debug.Log("Tasadomaaaaaaat");
		
	}
}
