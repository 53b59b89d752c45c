/*
 * Destroys its object timeOut seconds after Awake. While a solid collision with an object tagged
 * Me lasts, it holds MeHealth.BullitHitMe true, and it never destroys itself on contact.
 */
using UnityEngine;

public class TimedOut : MonoBehaviour {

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
	void OnCollisionEnter (Collision hit) {
		if(hit.gameObject.tag == "Me"){
			MeHealth.BullitHitMe = true;
		}
	}
	void OnCollisionExit(Collision hit){
		if(hit.gameObject.tag == "Me"){
			MeHealth.BullitHitMe = false;
		}
	}
}
