/*
 * Holds the coin balance in the static CoinsCount. Awake loads it from PlayerPrefs under
 * CoinsMemory, Update redraws it each frame, and other scripts such as BuyBullets change it
 * directly.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
[Serializable]
public class Coins : MonoBehaviour
{
	[NonSerialized]
	public static int CoinsCount;

	public string CoinsMemory;

	public GameObject Bullet;

	public GUITexture ScopeTarget;

	public Text AllCoinsText;

	public virtual void Start()
	{
	}

	public virtual void Awake()
	{
		// The flag is written as 1 just before it is read, so the scope target is always enabled.
		PlayerPrefs.SetInt("ScopeBuyingDone", 1);
		CoinsCount = PlayerPrefs.GetInt(CoinsMemory);
		if (PlayerPrefs.GetInt("ScopeBuyingDone") == 1 || Application.loadedLevelName == "Training")
		{
			ScopeTarget.active = true;
		}
		else
		{
			ScopeTarget.active = false;
		}
	}

	public virtual void Update()
	{
		AllCoinsText.text = "   " + CoinsCount;
	}

	public virtual void Main()
	{
	}
}
