/*
 * Rocket that spawns the RocketExp prefab where it hits. A collision with any listed tag spawns
 * the prefab and destroys the rocket. A trigger with an object tagged Me spawns it and sets
 * MeHealth.BullitHitMe, without destroying the rocket or calling a damage method. A timer from
 * Awake removes the rocket after timeOut seconds.
 */
using UnityEngine;

public class DestroyApacheRocket : MonoBehaviour {

	public float timeOut = 1.0f;
	public bool detachChildren = false;
	/// <summary>
	/// Prefab spawned at the rocket's position with no rotation.
	/// </summary>
	public Transform RocketExp;
	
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
			MeHealth.BullitHitMe = true;
			Instantiate (RocketExp, transform.position, Quaternion.identity);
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
			Instantiate (RocketExp, transform.position, Quaternion.identity);
			DES_GM();
		}
		else if(hit.gameObject.tag == "Terrain"){
			Invoke ("DES_GM",1.7f);
		}
	}
	public void DES_GM(){
		DestroyObject(gameObject);
	}
}
