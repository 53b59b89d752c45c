/*
 * Loads the Stage-M1 scene when this object's collider is clicked.
 */
using UnityEngine;

[System.Serializable]
public class MoveToStageOne : MonoBehaviour {
    public void OnMouseDown(){
		Application.LoadLevel("Stage-M1");
	}
}
