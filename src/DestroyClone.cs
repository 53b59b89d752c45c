/*
 * Destroys the Fire object FireDestroyTime seconds after its first frame.
 */
using System;
using UnityEngine;
[Serializable]
public class DestroyClone : MonoBehaviour
{
	public int FireDestroyTime;

	public GameObject Fire;

	private bool onetime;

	public virtual void Update()
	{
		// A new Invoke is queued every frame, and the onetime flag turns every later DestroyNow
		// call into a no-op.
		Invoke("DestroyNow", FireDestroyTime);
	}

	public virtual void DestroyNow()
	{
		if (!onetime)
		{
			UnityEngine.Object.Destroy(Fire);
			onetime = true;
		}
	}

	public virtual void Main()
	{
	}
}
