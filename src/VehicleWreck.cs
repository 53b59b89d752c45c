/*
 * Replaces this vehicle with VeicheleModamara when an "RBG" or "Developed RBG" object hits it.
 * Destroy takes effect at the end of the frame, so the position is still readable.
 */
using System;
using UnityEngine;

[Serializable]
public partial class VehicleWreck : MonoBehaviour
{
	public Transform VeicheleModamara;
	
	void OnCollisionEnter(Collision hit)
	{
		if (hit.gameObject.tag=="RBG" || hit.gameObject.tag=="Developed RBG" )
		{
			UnityEngine.Object.Destroy(this.gameObject);
			UnityEngine.Object.Instantiate(VeicheleModamara,this.transform.position,this.transform.rotation);
		}
	}

}
