/*
 * Removes this object after a collision: 20 seconds after touching terrain, buildings or ground
 * vehicles, or at once on contact with Apache objects or the vehicle tag.
 */
using UnityEngine;

[System.Serializable]
public class ModamaraCollission : MonoBehaviour {
	private	bool ApacheFalled;
	public void OnCollisionEnter(Collision hit){
		if(hit.gameObject.tag =="AnyThing"||hit.gameObject.tag =="T-90"||hit.gameObject.tag =="Building"
		   ||hit.gameObject.tag =="WideJedar"||hit.gameObject.tag== "vehicle"||hit.gameObject.tag =="Tiger-Tank"
		   ||hit.gameObject.tag== "Modamara T-90"|| hit.gameObject.tag== "Modamara-Tiger" || hit.gameObject.tag== "Terrain"){
			if(!ApacheFalled)
				ApacheFalled=true;
			Invoke("DestroyModamara", 20);
		}
		// The vehicle tag appears in both lists, so that contact destroys the object immediately.
		if(hit.gameObject.tag == "Apache-Modamara"||hit.gameObject.tag =="vehicle" ||hit.gameObject.tag=="Apache"){
		Destroy(gameObject);
		}

	}
	public void Awake(){
		ApacheFalled=false;
	}
	public void DestroyModamara(){
		Destroy (gameObject);
	}
}
