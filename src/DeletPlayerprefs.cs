/*
 * Wipes all saved PlayerPrefs when this object's collider is clicked or when DeletePF is called.
 * It then logs a read of "Upgrade_available_false", which returns 0 after the wipe.
 */
using System;
using UnityEngine;
[Serializable]
public class DeletPlayerprefs : MonoBehaviour
{
	public virtual void OnMouseDown()
	{
		PlayerPrefs.DeleteAll();
		Debug.Log("PlayerPrefs.DeleteAll");
		Debug.Log(PlayerPrefs.GetInt("Upgrade_available_false"));
	}

	public virtual void DeletePF()
	{
		PlayerPrefs.DeleteAll();
		Debug.Log("PlayerPrefs.DeleteAll");
		Debug.Log(PlayerPrefs.GetInt("Upgrade_available_false"));
	}

	public virtual void Main()
	{
	}
}
