/*
 * Loads the Stage-M3 scene when this object's collider is clicked.
 */
using UnityEngine;

[System.Serializable]
public class MoveToStageThree : MonoBehaviour {
    public void OnMouseDown(){
		Application.LoadLevel("Stage-M3");
	}
}
