/*
 * Uses the same health logic as T90TankHealth with smaller damage: 35 per "RBG" hit and 50 per
 * "Developed RBG" hit, each adding a Fire effect parented to the tank.
 */
using System;
using UnityEngine;

[Serializable]
public partial class TigerTankHealth : MonoBehaviour
{
	public float FullHealth;
	public float CurHealth;
	public Transform Modamara;
	public GameObject Fire;
	public Transform[] boxs;
	[NonSerialized]
	public static System.Boolean HealthZero;
	public Transform Turret;
	
	public TigerTankHealth()
	{
		this.FullHealth=100;
		this.CurHealth=this.FullHealth;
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
			// From 100, three such hits are needed: 100, 65, 30, and then -5 destroys it.
			AdjustHealth(-35);
			var flames = ((GameObject) UnityEngine.Object.Instantiate(Fire,this.transform.position,this.transform.rotation) );
			flames.transform.parent=this.gameObject.transform;
		}
		if (hit.gameObject.tag=="Developed RBG" )
		{
			AdjustHealth(-50);
			var flames = ((GameObject) UnityEngine.Object.Instantiate(Fire,this.transform.position,this.transform.rotation) );
			flames.transform.parent=this.gameObject.transform;
		}
	}
	
	void AdjustHealth(float Adjust)
	{
		// A hit counts only while at least 1 health is left, so the kill is counted and Modamara
		// is spawned only once.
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
			// Turret is unparented so Destroy does not take it along.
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
