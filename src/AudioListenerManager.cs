using System;
using UnityEngine;
[Serializable]
public class AudioListenerManager : MonoBehaviour
{
	public Transform Audio_Listener;

	public virtual void Start()
	{
		// A listener is created only if no object tagged AudioListener exists. It persists across
		// loads, so the prefab must carry that tag or each scene adds another one.
		if (!GameObject.FindGameObjectWithTag("AudioListener"))
		{
			Transform transform = (Transform)UnityEngine.Object.Instantiate(Audio_Listener, this.transform.position, Quaternion.identity);
			transform.name = Audio_Listener.name;
			UnityEngine.Object.DontDestroyOnLoad(transform);
		}
	}

	public virtual void Main()
	{
	}
}
