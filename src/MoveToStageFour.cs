/*
 * Loads the Stage-M4 scene when this object's collider is clicked.
 */
using UnityEngine;

[System.Serializable]
public class MoveToStageFour : MonoBehaviour {
    public void OnMouseDown(){
		Application.LoadLevel("Stage-M4");
	}
}
