/*
 * Plays a given clip once through the object's AudioSource component.
 */
using System;
using UnityEngine;

[Serializable]
public class SoundPlayer : MonoBehaviour
{
	public virtual void PlaySound(AudioClip MySound)
	{
		audio.PlayOneShot(MySound);
	}
}
