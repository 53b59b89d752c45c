/*
 * A component whose Start and Update callbacks are empty, so it has no effect.
 */
using System;
using UnityEngine;

[Serializable]
public partial class NewBehaviourScript : MonoBehaviour
{
	void Start()
	{
	}
	
	void Update()
	{
	}

}
