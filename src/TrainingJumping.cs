/*
 * Moves a CharacterController from the movement axes and jumps when a new touch lands on
 * JumpingTexture. Horizontal velocity is set only on the ground, and gravity builds up in
 * moveDirection.y every frame.
 */
using System;
using UnityEngine;

[Serializable]
public partial class TrainingJumping : MonoBehaviour
{
	public float speed;
	public float jumpSpeed;
	public float gravity;
	public GUITexture JumpingTexture;
	[NonSerialized]
	public static System.Boolean InAir;
	private Vector3 moveDirection;
	[NonSerialized]
	public static System.Boolean JumpingEnabled;
	
	public TrainingJumping()
	{
		this.speed=6f;
		this.jumpSpeed=8f;
		this.gravity=20f;
		this.moveDirection=Vector3.zero;
	}
	
	void Awake()
	{
	}
	
	void Update()
	{
		var controller = ((CharacterController) this.GetComponent(typeof(CharacterController)) );
		if (controller.isGrounded )
		{
			// Rebuilding moveDirection here also sets y to 0 on the ground, so falling speed does
			// not keep growing.
			this.moveDirection=new UnityEngine.Vector3(Input.GetAxis("Horizontal"),0,Input.GetAxis("Vertical"));
			this.moveDirection=this.transform.TransformDirection(this.moveDirection);
			this.moveDirection=this.moveDirection *speed;
		}
		for (int i = 0; i < Input.touchCount; i++)
		{
			if (Input.GetTouch(i).phase==TouchPhase.Began )
			{
				// InAir blocks another jump until NotInAir runs 1.2 s later, whether or not the
				// controller has landed. A zero timeScale blocks jumping while the game is paused.
				if (JumpingTexture.HitTest(Input.GetTouch(i).position) && InAir==false && Time.timeScale!=0 )
				{
					InAir=true;
					this.moveDirection.y=this.jumpSpeed;
					Invoke("NotInAir",1.2f);
				}
			}
		}
		this.moveDirection.y=this.moveDirection.y - this.gravity *Time.deltaTime;
		controller.Move(this.moveDirection *Time.deltaTime);
	}
	
	void NotInAir()
	{
		InAir=false;
	}

}
