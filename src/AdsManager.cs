using System;
using UnityEngine;

[Serializable]
public class AdsManager : MonoBehaviour
{
	public GameObject IntAds;

	public GameObject IntAdsVideo;

	public virtual void Start()
	{
		// A tag lookup keeps a single persistent copy of each ad object, so a scene reload that
		// finds the surviving tagged copy skips creating another.
		if (!GameObject.FindGameObjectWithTag("IntAds"))
		{
			GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(IntAds, transform.position, Quaternion.identity);
			gameObject.name = IntAds.name;
			UnityEngine.Object.DontDestroyOnLoad(gameObject);
			// The store page opens with the first ad objects only, not on every scene reload.
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
		}
		if (!GameObject.FindGameObjectWithTag("IntAdsVideo"))
		{
			GameObject gameObject2 = (GameObject)UnityEngine.Object.Instantiate(IntAdsVideo, transform.position, Quaternion.identity);
			gameObject2.name = IntAdsVideo.name;
			UnityEngine.Object.DontDestroyOnLoad(gameObject2);
		}
	}
}
