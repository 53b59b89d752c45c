/*
 * Keeps one persistent music object across scenes and sets global audio pause and volume.
 */
using UnityEngine;

[System.Serializable]
public class MusicControl : MonoBehaviour {
	[System.NonSerialized]
	public static GameObject myLastMusic;
	public UnityEngine.UI.Slider SoundsSlider;
	/// <summary>
	/// A newer instance replaces the one carried over from an earlier scene.
	/// </summary>
	public void Start () {
		if(myLastMusic != null)
			Destroy(myLastMusic);
		
		DontDestroyOnLoad(gameObject);
		myLastMusic = gameObject;
	}
	public virtual void  muteAllAudio (bool mute) {
		// AudioListener.pause receives the negation, so true resumes all audio and false pauses
		// it.
		AudioListener.pause = !mute;
	}
	
	public  virtual void  changeVolAllAudio (float vol) {
		AudioListener.volume = vol;
	}
	
}
