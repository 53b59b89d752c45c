/*
 * Loads the Setting scene when this object's collider is clicked.
 */
using UnityEngine;

[System.Serializable]
public class MoveToSetting : MonoBehaviour {
    public void OnMouseDown(){
		Application.LoadLevel("Setting");
	}
}
