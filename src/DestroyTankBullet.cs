/*
 * Tank bullet removed after timeOut seconds or on its first collision with a listed tag. Touching
 * an object tagged Me as a trigger sets MeHealth.BullitHitMe and destroys the bullet, with no
 * damage call made here. Leaving a collision with Me clears the flag.
 */
using UnityEngine;

public class DestroyTankBullet : MonoBehaviour {

	public float timeOut = 1.0f;
	public bool detachChildren = false;
	
	void Awake () {
		Invoke("DestroyNow", timeOut);
	}
	public void DestroyNow () {
		if(detachChildren){
			// Detached children are left in the scene when the bullet itself is destroyed.
			transform.DetachChildren();
		}
		DestroyObject(gameObject);
	}
	void OnTriggerEnter (Collider other) {
		if(other.gameObject.tag == "Me"){
			MeHealth.BullitHitMe = true;
			DestroyObject(this.gameObject);
		}
	}
	void OnCollisionExit(Collision other){
		if(other.gameObject.tag == "Me"){
			MeHealth.BullitHitMe = false;
			DestroyObject(this.gameObject);
		}
	}
	void OnCollisionEnter (Collision other) {
		if(other.gameObject.tag == "Vehicle" || other.gameObject.tag == "Building" || other.gameObject.tag == "AnyThing" || 
			other.gameObject.tag == "T90" || other.gameObject.tag == "Tiger-Tank" || other.gameObject.tag == "Modamara -T90" || other.gameObject.tag == "WideJedar"){
			DES_GM();
		}	
		else if(other.gameObject.tag == "Terrain"){
			Invoke ("DES_GM",1.7f);
		}	
	}
	public void DES_GM(){
		DestroyObject(gameObject);
	}
}
