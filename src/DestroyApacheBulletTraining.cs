/*
 * Training-mode bullet that is destroyed after timeOut seconds or on hitting a listed tag. A
 * trigger touching an object tagged Me first sets MeHealthTraining.BullitHitMe and calls its
 * Apache bullet damage method.
 */
using UnityEngine;

public class DestroyApacheBulletTraining : MonoBehaviour {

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
	
	void OnTriggerEnter (Collider hits) {
		if(hits.gameObject.tag == "Me"){
			MeHealthTraining.BullitHitMe = true;
			MeHealthTraining.myhealth.hitMe_Apache_Bullet();	
			DestroyObject(this.gameObject);
		}
	}
	void OnCollisionExit(Collision hit){
		if(hit.gameObject.tag == "Me"){
			MeHealthTraining.BullitHitMe = false;
			DestroyObject(this.gameObject);
		}
	}
	void OnCollisionEnter (Collision hit) {
		if(hit.gameObject.tag == "Vehicle" || hit.gameObject.tag == "Building" || hit.gameObject.tag == "AnyThing" || 
			hit.gameObject.tag == "T90" || hit.gameObject.tag == "Tiger-Tank" || hit.gameObject.tag == "Modamara -T90" || hit.gameObject.tag == "Modamara-Tiger" || hit.gameObject.tag == "WideJedar"){
			DES_GM();
		}
		else if(hit.gameObject.tag == "Terrain"){
			// Terrain is not in the list above, so ground hits leave the bullet alive for 1.7
			// seconds before DES_GM removes it.
			Invoke ("DES_GM",1.7f);
		}
	}
	public void DES_GM(){
		DestroyObject(gameObject);
	}
}
