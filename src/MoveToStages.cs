/*
 * Loads the "All Stages" scene when this object's collider is clicked.
 */
using UnityEngine;

[System.Serializable]
public class MoveToStages : MonoBehaviour {
    public void OnMouseDown(){
		Application.LoadLevel("All Stages");
	}
}
