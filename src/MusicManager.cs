using UnityEngine;

[System.Serializable]
public class MusicManager : MonoBehaviour {
	public Transform MusicPrefap;
	/// <summary>
	/// Creates one persistent music instance only when no object tagged GMusic exists, which relies
	/// on the prefab carrying that tag.
	/// </summary>
	public void Start () {
		if(!GameObject.FindGameObjectWithTag("GMusic")){
			Transform go =  (Transform)Instantiate(MusicPrefap, transform.position, Quaternion.identity);
			go.name = MusicPrefap.name;
			DontDestroyOnLoad(go);
		}
	}

}
