/*
 * Counts Timer down from 4 seconds in FixedUpdate, then loads the "Main" scene once it reaches
 * zero.
 */
using System;
using UnityEngine;

[Serializable]
public partial class Splash : MonoBehaviour
{
	public float Timer;
	
	public Splash()
	{
		this.Timer=4f;
	}
	
	void Start()
	{
	}
	
	void FixedUpdate()
	{
		Timer=Timer - 1 *Time.deltaTime;
		if ((Timer) <=0 )
		{
			Timer=0;
			Application.LoadLevel("Main");
		}
	}

}
