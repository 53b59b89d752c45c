/*
 * Bullet lifetime and hit handling: a timer started in Awake destroys the bullet after timeOut
 * seconds. A trigger hit on an object tagged Me sets MeHealth.BullitHitMe and applies Apache
 * bullet damage before destroying the bullet, and collisions with any listed tag destroy it at
 * once.
 */
using UnityEngine;

public class DestroyApacheBullet : MonoBehaviour {

	public float timeOut = 1.0f;
	public bool detachChildren = false;
	
	void Awake () {
		// Invoke looks the method up by its string name, so renaming DestroyNow silently stops the
		// timeout.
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
			MeHealth.BullitHitMe = true;
			MeHealth.myhealth.hitMe_Apache_Bullet();
			DestroyObject(this.gameObject);
		}
	}
	void OnCollisionExit(Collision hit){
		if(hit.gameObject.tag == "Me"){
			MeHealth.BullitHitMe = false;
			DestroyObject(this.gameObject);
		}
	}
	void OnCollisionEnter (Collision hit) {
		if(hit.gameObject.tag == "Vehicle" || hit.gameObject.tag == "Building" || hit.gameObject.tag == "AnyThing" || 
			hit.gameObject.tag == "T90" || hit.gameObject.tag == "Tiger-Tank" || hit.gameObject.tag == "Modamara -T90" || hit.gameObject.tag == "Modamara-Tiger" || hit.gameObject.tag == "Terrain" || hit.gameObject.tag == "WideJedar"){
			DES_GM();
		}
		else if(hit.gameObject.tag == "Terrain"){
			Invoke ("DES_GM",1.9f);
		}
	}
	public void DES_GM(){
		DestroyObject(gameObject);
	}
}
