/*
 * Rotates this object from the first touch's drag while it moves, adding vertical drag to the X
 * angle and horizontal drag to the Y angle.
 */
using System;
using UnityEngine;

[Serializable]
public partial class MyTouchLook : MonoBehaviour
{
	private System.Single sensitivityX;
	private System.Single sensitivityY;
	public System.Boolean invertX;
	public System.Boolean invertY;
	
	public MyTouchLook()
	{
		this.sensitivityX=13.5f;
		this.sensitivityY=13.5f;
		this.invertX=true;
		this.invertY=true;
	}
	
	void Awake()
	{
	}
	
	void Update()
	{
		if (Input.touches.Length > 0 && Input.touches[0].phase == TouchPhase.Moved )
		{
			UnityEngine.Vector2 vector= Input.touches[0].deltaPosition;
			System.Single x= vector.x *sensitivityX *Time.deltaTime;
			// While an invert flag is true the raw delta is kept; only a false flag flips its
			// sign.
			x= ((!invertX ) ?x *-1 :x);
			System.Single y= vector.y *sensitivityY *Time.deltaTime;
			y= ((!invertY ) ?y *-1 :y);
			this.transform.localEulerAngles=this.transform.localEulerAngles +new Vector3(y,x,0);
		}
	}

}
