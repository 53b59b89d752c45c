/*
 * Training tank bullet with the same lifetime timer and tag checks as the other bullets. A trigger
 * on an object tagged Me sets MeHealthTraining.BullitHitMe and calls hitMe_T90_Bullet before
 * destroying the bullet.
 */
using UnityEngine;

public class DestroyTankBulletTraining : MonoBehaviour {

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
			MeHealthTraining.myhealth.hitMe_T90_Bullet();
			DestroyObject(this.gameObject);
		}
	}
	/// <summary>
	/// The flag is cleared only when a solid collision with Me ends; the trigger path above sets it
	/// but does not clear it.
	/// </summary>
	void OnCollisionExit(Collision hit){
		if(hit.gameObject.tag == "Me"){
			MeHealthTraining.BullitHitMe = false;
			DestroyObject(this.gameObject);
		}
	}
	void OnCollisionEnter (Collision hit) {
		if(hit.gameObject.tag == "Vehicle" || hit.gameObject.tag == "Building" || hit.gameObject.tag == "AnyThing" || 
			hit.gameObject.tag == "T90" || hit.gameObject.tag == "Tiger-Tank" || hit.gameObject.tag == "Modamara -T90" ||hit.gameObject.tag == "WideJedar"){
			DES_GM();
		}else if(hit.gameObject.tag == "Terrain"){
			Invoke ("DES_GM",1.7f);
		}
	}
	public void DES_GM(){
		DestroyObject(gameObject);
	}
}
