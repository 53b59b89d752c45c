/*
 * Tracks this tank's health, removing 50 for an "RBG" hit and 100 for a "Developed RBG" hit and
 * attaching a Fire effect each time. When health reaches 0 or below, AdjustHealth adds one to
 * MissionDone.DestroiedTanks, spawns Modamara in the tank's place and destroys the tank.
 */
using System;
using UnityEngine;

[Serializable]
public partial class T90TankHealth : MonoBehaviour
{
	public float FullHealth;
	public float CurHealth;
	public Transform Modamara;
	public GameObject Fire;
	public Transform[] boxs;
	[NonSerialized]
	public static System.Boolean HealthZero;
	[NonSerialized]
	public static System.Boolean TankDistroied;
	public Transform Turret;
	
	public T90TankHealth()
	{
		this.FullHealth=100;
		this.CurHealth=this.FullHealth;
	}
	
	void Start()
	{
	}
	
	void Update()
	{
		if ((CurHealth) <=0 )
		{
			this.CurHealth=0;
		}
	}
	
	void OnCollisionEnter(Collision hit)
	{
		if (hit.gameObject.tag=="RBG" )
		{
			// Starting from 100, two of these hits destroy the tank: 100, 50, 0.
			AdjustHealth(-50);
			var flames = ((GameObject) UnityEngine.Object.Instantiate(Fire,this.transform.position,this.transform.rotation) );
			// Parenting makes the flames follow the tank and disappear when it is destroyed.
			flames.transform.parent=this.gameObject.transform;
		}
		if (hit.gameObject.tag=="Developed RBG" )
		{
			AdjustHealth(-100);
			var flames = ((GameObject) UnityEngine.Object.Instantiate(Fire,this.transform.position,this.transform.rotation) );
			flames.transform.parent=this.gameObject.transform;
		}
	}
	
	void AdjustHealth(float Adjust)
	{
		// Damage is applied only while at least 1 health remains; a later hit on a dying tank
		// changes nothing, so its death counts once.
		if ((CurHealth) >=1 )
		{
			this.CurHealth += Adjust;
		}
		else
		{
			return;
		}
		if ((CurHealth) <=0 )
		{
			MissionDone.DestroiedTanks++;
			UnityEngine.Object.Instantiate(Modamara,this.transform.position,this.transform.rotation);
			// Detaching Turret first keeps it in the scene after Destroy removes this object and
			// its children.
			Turret.parent=null;
			UnityEngine.Object.Destroy(this.gameObject);
		}
		if ((CurHealth) >=FullHealth )
		{
			CurHealth=FullHealth;
		}
		if ((FullHealth) <1 )
		{
			FullHealth=1;
		}
	}

}
