/*
 * Highlights the object under the mouse by greying its material and playing "ResizeUp". On exit it
 * restores white and plays "ResizeDown".
 */
using System;
using UnityEngine;
[Serializable]
public class ChangeColor : MonoBehaviour
{
	public virtual void OnMouseEnter()
	{
		renderer.material.color = Color.grey;
		animation.Play("ResizeUp");
		Debug.Log("up");
	}

	public virtual void OnMouseExit()
	{
		renderer.material.color = Color.white;
		animation.Play("ResizeDown");
		Debug.Log("down");
	}

	public virtual void Main()
	{
	}
}
