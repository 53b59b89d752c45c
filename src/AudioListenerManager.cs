/*
 * Spawns one copy of the Audio_Listener prefab at this object's position on start, unless an
 * object tagged "AudioListener" already exists, and keeps that copy across scene loads.
 */
using System;
using UnityEngine;
[Serializable]
public class AudioListenerManager : MonoBehaviour
{
	public Transform Audio_Listener;

	public virtual void Start()
	{
		if (!GameObject.FindGameObjectWithTag("AudioListener"))
		{
			Transform listener = (Transform)UnityEngine.Object.Instantiate(Audio_Listener, this.transform.position, Quaternion.identity);
			// Copying the prefab name drops the "(Clone)" suffix Unity adds to instantiated
			// objects.
			listener.name = Audio_Listener.name;
			UnityEngine.Object.DontDestroyOnLoad(listener);
		}
	}

	public virtual void Main()
	{
	}
}
