/*
 * Loads the Stage-M2 scene when this object's collider is clicked.
 */
using UnityEngine;

[System.Serializable]
public class MoveToStageTwo : MonoBehaviour {
    public void OnMouseDown(){
		Application.LoadLevel("Stage-M2");
	}
}
