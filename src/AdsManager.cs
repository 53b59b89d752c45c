/*
 * On start, spawns the IntAds and IntAdsVideo prefabs once each and keeps them across scene loads,
 * so later scenes reuse the same instances.
 */
using System;
using UnityEngine;

[Serializable]
public class AdsManager : MonoBehaviour
{
	public GameObject IntAds;

	public GameObject IntAdsVideo;

	public virtual void Start()
	{
		// If the prefab carries this tag, a copy kept from an earlier scene makes this check fail,
		// so reloading a scene adds no duplicate.
		if (!GameObject.FindGameObjectWithTag("IntAds"))
		{
			GameObject adObject = (GameObject)UnityEngine.Object.Instantiate(IntAds, transform.position, Quaternion.identity);
			// Renaming drops the "(Clone)" suffix Unity appends to instantiated objects.
			adObject.name = IntAds.name;
			UnityEngine.Object.DontDestroyOnLoad(adObject);
			// The store page opens with the first ad objects only, not on every scene reload.
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
		}
		if (!GameObject.FindGameObjectWithTag("IntAdsVideo"))
		{
			GameObject videoAdObject = (GameObject)UnityEngine.Object.Instantiate(IntAdsVideo, transform.position, Quaternion.identity);
			videoAdObject.name = IntAdsVideo.name;
			UnityEngine.Object.DontDestroyOnLoad(videoAdObject);
		}
	}
}
