using UnityEngine;

[System.Serializable]
public class MusicObj : MonoBehaviour {
	/// <summary>
	/// Restores full volume on the music object tagged GMusic, if present.
	/// </summary>
	public void Awake () {
		if(GameObject.FindWithTag("GMusic"))
			GameObject.FindWithTag("GMusic").audio.volume = 1f;
	}

}
