/*
 * Tiger bullet that is destroyed after timeOut seconds or on a hit with a listed tag. A trigger on
 * an object tagged Me sets the flag on MeHealth but calls hitMe_Tiger_Bullet through
 * MeHealthTraining.myhealth, so both classes are involved in one hit.
 */
using UnityEngine;

public class DestroyTigerBullet : MonoBehaviour {

	public float timeOut = 1.0f;
	public bool detachChildren = false;
	
	void Awake () {
		Invoke("DestroyNow", timeOut);
	}
	public void DestroyNow () {
		if(detachChildren){
			transform.DetachChildren();
		}
		DestroyObject(gameObject);
	}
	void OnTriggerEnter (Collider other) {
		if(other.gameObject.tag == "Me"){
			MeHealth.BullitHitMe = true;
			MeHealthTraining.myhealth.hitMe_Tiger_Bullet();
			DestroyObject(this.gameObject);
		}
	}
	void OnCollisionExit(Collision other){
		if(other.gameObject.tag == "Me"){
			MeHealth.BullitHitMe = false;
			DestroyObject(this.gameObject);
		}
	}
	void OnCollisionEnter (Collision hit) {
		if(hit.gameObject.tag == "Vehicle" || hit.gameObject.tag == "Building" || hit.gameObject.tag == "AnyThing" || 
			hit.gameObject.tag == "T90" || hit.gameObject.tag == "Tiger-Tank" || hit.gameObject.tag == "Modamara -T90" || hit.gameObject.tag == "Modamara-Tiger"|| hit.gameObject.tag == "WideJedar"){
			DES_GM();
		}else if(hit.gameObject.tag == "Terrain"){
			// Terrain hits delay removal by 1.7 seconds through the name-based Invoke.
			Invoke ("DES_GM",1.7f);
		}
	}
	public void DES_GM(){
		DestroyObject(gameObject);
	}
}
